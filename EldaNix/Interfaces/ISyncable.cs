/*
 * Contract for records carrying an id, UTC modification time, deletion and change flags, and JSON
 * round-tripping.
 */
using System;

namespace EldaNix.Interfaces
{
    public interface ISyncable
    {
        string Id { get; set; }
        DateTime LastModifiedUtc { get; set; }
        bool IsDeleted { get; set; }
        bool IsModified { get; set; }

        string ToJson();
        void LoadFromJson(string json);
    }
}

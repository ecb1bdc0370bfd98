/*
 * An empty internal class with only a parameterless constructor.
 */
using System.Data.SQLite;
using EldaNix.Helpers;
using EldaNix.Models;
using EldaNix.Utilities;

namespace ObneTo.Services
{
    internal class StudentRepository
    {
        public StudentRepository() { }
    }
}

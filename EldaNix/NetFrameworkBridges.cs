// .NET 8 APIs that .NET Framework 4.8 lacks, bridged so that the library's lines stay as written.
internal static class NetFrameworkBridges
{
    /// <summary>
    /// An instance method beats an extension method, so on .NET 8 the built-in overload runs and
    /// this shim is never called.
    /// </summary>
    public static string[] Split(this string text, char separator, StringSplitOptions options) =>
        text.Split(new[] { separator }, options);
}

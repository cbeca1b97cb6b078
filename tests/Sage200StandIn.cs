using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace AccountsBridge.Tests
{
    /// <summary>
    /// Points the Sage 200 stand-in at a fresh copy of its seed data for one test.
    /// </summary>
    public sealed class Sage200StandIn : IDisposable
    {
        private readonly string _file = Path.GetTempFileName();

        public Sage200StandIn()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sage200.json"), _file, true);
            Environment.SetEnvironmentVariable("SAGE200_DATA", _file);
        }

        public JArray Postings => (JArray)JArray.Parse(File.ReadAllText(_file))[0]["Postings"];

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SAGE200_DATA", null);
            File.Delete(_file);
        }
    }
}

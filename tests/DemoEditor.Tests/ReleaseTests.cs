using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DemoEditor.Tests
{
    public class ReleaseTests
    {
        [Fact]
        public void Probe()
        {
            File.WriteAllText("/tmp/i9/probe/out.txt", Application.ExecutablePath + "\n" + Environment.CommandLine + "\n" + Environment.CurrentDirectory + "\n" + string.Join("|", Environment.GetCommandLineArgs()));
        }
    }
}

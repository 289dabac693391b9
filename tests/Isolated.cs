/*
 * Runs each test in a process of its own: the engine and the scripts keep static state. A test
 * starts with `if (Isolated.InParent()) return;`: in the test runner that starts this assembly
 * again for the one test and fails with its output if the test fails there; in that process the
 * test goes on, boots the example host and drives it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Isolated
{
    private const string ChildVariable = "AR_TEST_CHILD";

    public static bool InParent([CallerMemberName] string test = null)
    {
        if (Environment.GetEnvironmentVariable(ChildVariable) != null) return false;
        string type = new StackFrame(1).GetMethod().DeclaringType.FullName;
        string data = Path.Combine(Path.GetTempPath(), "ar-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        ProcessStartInfo psi = new ProcessStartInfo("dotnet")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        psi.ArgumentList.Add(Assembly.GetExecutingAssembly().Location);
        psi.ArgumentList.Add(type);
        psi.ArgumentList.Add(test);
        psi.Environment[ChildVariable] = "1";
        psi.Environment["AR_PERSISTENT_DATA_PATH"] = data;
        using (Process p = Process.Start(psi))
        {
            System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.True(p.ExitCode == 0, test + " failed:\n" + output + err.Result);
        }
        Directory.Delete(data, true);
        return true;
    }

    /// <summary>The child process: runs the one test named on the command line.</summary>
    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        object test = Activator.CreateInstance(Type.GetType(args[0]));
        try
        {
            test.GetType().GetMethod(args[1]).Invoke(test, null);
            return 0;
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException);
            return 1;
        }
    }

    /// <summary>Boots the example host as the program starts and returns what it printed.</summary>
    public static string Boot()
    {
        return Capture(Host.Boot);
    }

    /// <summary>Runs host commands, one a line, and returns what they printed.</summary>
    public static string Run(string commands)
    {
        return Capture(() => Host.Run(new StringReader(commands)));
    }

    /// <summary>A copy of the server stand-in's data that a test may change (AR_SERVER_DATA).</summary>
    public static string ServerData()
    {
        string copy = Path.Combine(Path.GetTempPath(), "ar-server-" + Guid.NewGuid().ToString("N"));
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "ArServerData"), "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(copy, Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "ArServerData"), file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        Environment.SetEnvironmentVariable("AR_SERVER_DATA", copy);
        return copy;
    }

    /// <summary>Runs the example host as its own process, as a person starts it, on this test's
    /// persistentDataPath and server data; returns what it printed.</summary>
    public static string RunHost(string commands)
    {
        ProcessStartInfo psi = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        using (Process p = Process.Start(psi))
        {
            p.StandardInput.Write(commands);
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    public static string Capture(Action action)
    {
        TextWriter real = Console.Out;
        StringWriter captured = new StringWriter();
        Console.SetOut(captured);
        try { action(); }
        finally { Console.SetOut(real); }
        real.Write(captured);
        return captured.ToString();
    }
}

/*
 * Subscribes a console printer to the eraser's events, queues each path from the command line as a
 * folder or a file, and then starts erasing with the pass count taken from the first argument.
 * Main blocks on the reset event until the OnCleaningFinish handler sets it.
 */
using System;
using System.IO;
using System.Threading;
using SecureEraser;

namespace SecureEraserExample
{
    /// <summary>
    /// Erases the files and folders named on the command line, overwriting each file PASSES
    /// times, and prints every event:
    ///     SecureEraserExample.exe PASSES PATH...
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            CSecureEraser eraser = new CSecureEraserClass();
            ManualResetEvent finished = new ManualResetEvent(false);
            eraser.OnError += error => Console.WriteLine("OnError " + error);
            eraser.OnProgress += (itemName, progress) => Console.WriteLine("OnProgress " + itemName + " " + progress + "%");
            eraser.OnAddItemFinished += index => Console.WriteLine("OnAddItemFinished " + index);
            eraser.OnDeleteItemFinished += () => Console.WriteLine("OnDeleteItemFinished");
            eraser.OnClearAll += () => Console.WriteLine("OnClearAll");
            eraser.OnCleaningStart += () => Console.WriteLine("OnCleaningStart");
            eraser.OnCleaningFinish += abort => { Console.WriteLine("OnCleaningFinish " + abort); finished.Set(); };
            for (int i = 1; i < args.Length; i++)
            {
                // This is false only for the last path: with arguments "3 a b", a is added with
                // true and b with false.
                bool multi = i < args.Length - 1;
                if (Directory.Exists(args[i])) eraser.AddFolder(args[i], multi);
                else eraser.AddFile(args[i], multi);
            }
            // A first argument that is not a whole number from 0 to uint.MaxValue makes uint.Parse
            // throw before any erasing starts.
            eraser.CleaningStart(uint.Parse(args[0]));
            finished.WaitOne();
        }
    }
}

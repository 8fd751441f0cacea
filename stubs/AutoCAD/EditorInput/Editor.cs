// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.Editor: the command line. What a command
// writes goes to Output (and the console); its prompts take the answers queued in Answers, in
// the order they were typed after the command name.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        internal Editor(Document document)
        {
            Document = document;
        }

        public Document Document { get; }

        /// <summary>Answers to the next prompts.</summary>
        public static Queue<string> Answers { get; } = new Queue<string>();

        /// <summary>Where WriteMessage writes to.</summary>
        public static TextWriter Output { get; set; } = Console.Out;

        public void WriteMessage(string message, params object[] parameter)
        {
            Output.Write(parameter == null || parameter.Length == 0 ? message : string.Format(message, parameter));
        }

        /// <summary>Takes the next queued answer, echoing the prompt; null when none is left.</summary>
        public static string NextAnswer(string prompt)
        {
            var answer = Answers.Count > 0 ? Answers.Dequeue() : null;
            Output.WriteLine($"{prompt} {answer}");
            return answer;
        }
    }
}

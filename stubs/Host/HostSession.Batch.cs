// The batch runner of the host: a batch client of a loaded part runs on the open document's
// connection with the job's parameters; what it writes to the console is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Batch;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>BATCH CLIENT [NAME=value ...]: creates the batch client, sets its properties and runs it.</summary>
        [HostAction("BATCH")]
        public void RunBatchClient(IList<string> words)
        {
            var type = LoadedType<Client>(words[0]);
            var client = (Client)Activator.CreateInstance(type, Document.Connection);
            foreach (var parameter in words.Skip(1).Select(w => w.Split(new[] { '=' }, 2)))
            {
                var property = type.GetProperty(parameter[0]) ?? throw new ArgumentException($"{type.Name} has no parameter {parameter[0]}.");
                property.SetValue(client, BatchValue(parameter.Length > 1 ? parameter[1] : null, property.PropertyType));
            }
            var console = Console.Out;
            var error = Console.Error;
            Console.SetError(output);
            Console.SetOut(output);
            try
            {
                client.Run();
            }
            finally
            {
                Console.SetOut(console);
                Console.SetError(error);
            }
        }

        /// <summary>The typed parameter as the property takes it: text, a number or flag, or a list of
        /// texts separated by commas.</summary>
        private static object BatchValue(string text, Type type)
        {
            if (text == null || type == typeof(string))
                return text;
            if (typeof(ICollection<string>).IsAssignableFrom(type))
            {
                var list = (ICollection<string>)Activator.CreateInstance(type);
                foreach (var item in text.Split(','))
                    list.Add(item);
                return list;
            }
            return Convert.ChangeType(text, Nullable.GetUnderlyingType(type) ?? type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

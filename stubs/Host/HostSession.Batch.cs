// The batch runner of the host: a batch client of a loaded part runs on the open document's
// connection with the job's parameters (text, converted to the parameter's type where it has a
// converter, e.g. a list); what it writes to the console is printed.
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
                var value = parameter.Length > 1 ? parameter[1] : null;
                var converter = System.ComponentModel.TypeDescriptor.GetConverter(property.PropertyType);
                property.SetValue(client, value != null && property.PropertyType != typeof(string) && converter.CanConvertFrom(typeof(string)) ? converter.ConvertFromString(value) : value);
            }
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                client.Run();
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}

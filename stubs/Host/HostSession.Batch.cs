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
        /// <summary>BATCH CLIENT [NAME=value ...]: creates the batch client, sets its properties (a list takes values separated by commas; data nodes entries separated by commas, items by ";", each Name:value) and runs it in the batch engine (message boxes it shows are answered OK).</summary>
        [HostAction("BATCH")]
        public void RunBatchClient(IList<string> words)
        {
            var type = LoadedType<Client>(words[0]);
            var client = (Client)Activator.CreateInstance(type, Document.Connection);
            foreach (var parameter in words.Skip(1).Select(w => w.Split(new[] { '=' }, 2)))
            {
                var property = type.GetProperty(parameter[0]) ?? throw new ArgumentException($"{type.Name} has no parameter {parameter[0]}.");
                var text = parameter.Length > 1 ? parameter[1] : null;
                if (typeof(ICollection<string>).IsAssignableFrom(property.PropertyType))
                {
                    var values = (ICollection<string>)Activator.CreateInstance(property.PropertyType);
                    (text ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(values.Add);
                    property.SetValue(client, values);
                }
                else if (property.PropertyType == typeof(DataNodes))
                {
                    property.SetValue(client, DataNodes.Parse(text));
                }
                else
                {
                    property.SetValue(client, text == null || property.PropertyType == typeof(string) ? text : Convert.ChangeType(text, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            var console = Console.Out;
            var error = Console.Error;
            Console.SetError(output);
            var product = Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning;
            Console.SetOut(output);
            Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning = Autodesk.Map.IM.Config.Product.BatchEngine;
            try
            {
                using (new DialogAnswerer(output))
                {
                    client.Run();
                }
            }
            finally
            {
                Console.SetOut(console);
                Console.SetError(error);
                Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning = product;
            }
        }
    }
}

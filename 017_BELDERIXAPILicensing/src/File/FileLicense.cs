/*
 * One entry of the JSON array in a .lic file, deserialized by the file storage and matched there
 * by product identifier and major version.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace BELDERIX.API.Licensing.File
{
    public class FileLicense
    {
        public String Key { get; set; }
        public String ProductIdentifier { get; set; }
        public DateTime ExpirationDate { get; set; }
        public Int32 MajorVersion { get; set; }
    }
}

/*
 * Bundles a mapping file with its source and target specifications. The file is required, while a
 * null source or target is replaced by a new empty specification. So Source and Target never
 * return null, and a replaced one reports IsNullMapping.
 */
using System;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class MappingFileInformation
    {
        private System.IO.FileInfo file;
        private SourceSpecification source;
        private TargetSpecification target;

        public MappingFileInformation(System.IO.FileInfo file, SourceSpecification source, TargetSpecification target)
        {
            if (file == null)
                throw new ArgumentNullException("file");

            this.file = file;
            this.source = source ?? new SourceSpecification();
            this.target = target ?? new TargetSpecification();
        }

        public System.IO.FileInfo File
        {
            get { return file; }
        }

        public SourceSpecification Source
        {
            get { return source; }
        }

        public TargetSpecification Target
        {
            get { return target; }
        }
    }
}

/*
 * Holds settings for one export: name, application type, procedure name, context and config file
 * path. Unlike the other models, it does not derive from ModelBase.
 */
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [System.Serializable]
    public class ExportConfiguration
    {
        private string _configFilePath;

        [DataMember]
        public virtual string ApplicationType { get; set; }

        [DataMember]
        public virtual string ProcedureName { get; set; }

        [DataMember]
        public virtual string ConfigFilePath
        {
            get
            {
                return this._configFilePath;
            }
            // The setter runs on deserialization too, so a relative path received over the wire is
            // anchored on the receiving machine.
            set
            {
                //make sure the directory for the file is the directory of the application, not where the user is.
                var aPath = value;
                // For example, with this assembly in C:\App, setting "export.xml" stores
                // C:\App\export.xml, while a rooted path is kept unchanged. A null value reaches
                // Path.Combine, which throws ArgumentNullException.
                if (System.IO.Path.IsPathRooted(aPath))
                {
                    this._configFilePath = aPath;
                }
                else
                {
                    // This is the folder of the assembly holding this class, not the process's
                    // current directory.
                    var exeName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    this._configFilePath = Path.Combine(exeName, aPath);
                }
            }
        }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual ExportContext ExportContext { get; set; }
    }
}

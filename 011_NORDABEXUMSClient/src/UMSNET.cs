/*
 * Reads named entries from the embedded resource set NORDABEX.UMS.Client.UMSNET through one
 * ResourceManager, which is created on first use and kept in a static field. Each static property
 * looks up one entry by name with the Culture value. While Culture is null, the ResourceManager
 * uses the current UI culture.
 */
using System.ComponentModel;
using System.Text;

namespace NORDABEX.UMS.Client {
    /// <summary>
    /// Strongly typed accessor over the embedded resource set named NORDABEX.UMS.Client.UMSNET.
    /// Each property reads one entry by name, using Culture.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal class UMSNET {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal UMSNET() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Creation is not locked. Two threads arriving together can each build a manager,
                // and the later assignment is the one kept.
                if ((UMSNET.resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NORDABEX.UMS.Client.UMSNET", typeof(UMSNET).Assembly);
                    UMSNET.resourceMan = temp;
                }
                return UMSNET.resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return UMSNET.resourceCulture;
            }
            set {
                UMSNET.resourceCulture = value;
            }
        }

        internal static int a {
            get {
                object obj = ResourceManager.GetObject("a", resourceCulture);
                // The unboxing cast throws NullReferenceException when the entry is missing, and
                // InvalidCastException when the stored object is not an int.
                return ((int)(obj));
            }
        }
        
        internal static byte[] b {
            get {
                object obj = ResourceManager.GetObject("b", resourceCulture);
                // A missing entry yields null rather than an exception, because casting null to
                // byte[] succeeds.
                return ((byte[])(obj));
            }
        }
        
        internal static string c {
            get {
                // GetString returns null when the resource set has no entry with this name.
                return ResourceManager.GetString("c", resourceCulture);
            }
        }
        
        internal static string d {
            get {
                return ResourceManager.GetString("d", resourceCulture);
            }
        }
        
        internal static string DefaultHost {
            get {
                return ResourceManager.GetString("DefaultHost", resourceCulture);
            }
        }
    }
}

namespace SyveNia.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SyveNia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   任务向导第1至5步的导航图
        /// </summary>
        internal static System.Drawing.Bitmap Step1 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Step1"); }
        }
        
        internal static System.Drawing.Bitmap Step2 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Step2"); }
        }
        
        internal static System.Drawing.Bitmap Step3 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Step3"); }
        }
        
        internal static System.Drawing.Bitmap Step4 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Step4"); }
        }
        
        internal static System.Drawing.Bitmap Step5 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Step5"); }
        }
    }
}

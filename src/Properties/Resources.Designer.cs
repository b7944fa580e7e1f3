namespace SecondPointAddIn1.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SecondPointAddIn1.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap nullt {
            get {
                object obj = ResourceManager.GetObject("nullt");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap egyt {
            get {
                object obj = ResourceManager.GetObject("egyt");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap kettot {
            get {
                object obj = ResourceManager.GetObject("kettot");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap haromt {
            get {
                object obj = ResourceManager.GetObject("haromt");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap negyt {
            get {
                object obj = ResourceManager.GetObject("negyt");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ott {
            get {
                object obj = ResourceManager.GetObject("ott");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap hatt {
            get {
                object obj = ResourceManager.GetObject("hatt");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap hett {
            get {
                object obj = ResourceManager.GetObject("hett");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap nyolct {
            get {
                object obj = ResourceManager.GetObject("nyolct");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap kilenct {
            get {
                object obj = ResourceManager.GetObject("kilenct");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap pottyt {
            get {
                object obj = ResourceManager.GetObject("pottyt");
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}

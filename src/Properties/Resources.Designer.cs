namespace TransferData.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute(), global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode"), global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager        {
            get            {
                if (object.ReferenceEquals(resourceMan, null))                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TransferData.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture        {
            get            {
                return resourceCulture;
            }
            set            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap _20151221100343852_easyicon_net_512        {
            get            {
                object obj = ResourceManager.GetObject("20151221100343852_easyicon_net_512", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string DeleteBusiness        {
            get            {
                return ResourceManager.GetString("DeleteBusiness", resourceCulture);
            }
        }

        internal static string importtable        {
            get            {
                return ResourceManager.GetString("importtable", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap question_mark_24px_1108718_easyicon_net        {
            get            {
                object obj = ResourceManager.GetObject("question_mark_24px_1108718_easyicon.net", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Right_Round_32px_1190967_easyicon_net        {
            get            {
                object obj = ResourceManager.GetObject("Right_Round_32px_1190967_easyicon.net", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Right_Round_48px_1190967_easyicon_net        {
            get            {
                object obj = ResourceManager.GetObject("Right_Round_48px_1190967_easyicon.net", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap setting_32px_1160206_easyicon_net        {
            get            {
                object obj = ResourceManager.GetObject("setting_32px_1160206_easyicon.net", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

namespace MonYo.Properties {
    /// <summary>
    ///   指定された型が強い型指定のリソース クラスです。文字列の検索などを行います。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MonYo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   強い型指定のこのリソース クラスを使用して、すべてのリソース検索に対する現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap backimage {
            get {
                object obj = ResourceManager.GetObject("backimage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap backimage1 {
            get {
                object obj = ResourceManager.GetObject("backimage1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btnEnterAppli {
            get {
                object obj = ResourceManager.GetObject("btnEnterAppli", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btnEnterAppli2 {
            get {
                object obj = ResourceManager.GetObject("btnEnterAppli2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IconMainLarge {
            get {
                object obj = ResourceManager.GetObject("IconMainLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOC00 {
            get {
                object obj = ResourceManager.GetObject("LOC00", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOC01 {
            get {
                object obj = ResourceManager.GetObject("LOC01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOC02 {
            get {
                object obj = ResourceManager.GetObject("LOC02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOC10 {
            get {
                object obj = ResourceManager.GetObject("LOC10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOC11 {
            get {
                object obj = ResourceManager.GetObject("LOC11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOC12 {
            get {
                object obj = ResourceManager.GetObject("LOC12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOC20 {
            get {
                object obj = ResourceManager.GetObject("LOC20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOC21 {
            get {
                object obj = ResourceManager.GetObject("LOC21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOC22 {
            get {
                object obj = ResourceManager.GetObject("LOC22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap title_image_1600_2 {
            get {
                object obj = ResourceManager.GetObject("title_image_1600_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap 紋様の匠ジャケット {
            get {
                object obj = ResourceManager.GetObject("紋様の匠ジャケット", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap 背景2 {
            get {
                object obj = ResourceManager.GetObject("背景2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

// スタンドイン: 部品の設計表(DesignTable)と、それが扱うコンフィギュレーションの情報(コメント、注記、部品番号、
// ユーザー定義プロパティ)、寸法のコンフィギュレーションごとの値と寸法の選択、フィーチャーのコンフィギュレーションごとの抑制。
// XML の形式は stubs/README.md。設計表のシートは Excel のスタンドイン(stubs/Excel)。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Interop.Excel;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public partial interface ModelDoc2
    {
        object Parameter(string Name);
        object GetDesignTable();
        void InsertFamilyTableNew();
        void DeleteDesignTable();
        void ViewZoomtofit2();
        bool GetUserPreferenceToggle(int UserPreferenceValue);
        void SetUserPreferenceToggle(int UserPreferenceValue, bool OnFlag);
    }

    public partial interface ModelDocExtension
    {
        bool HasDesignTable();
    }

    public partial interface Configuration
    {
        int BOMPartNoSource { get; }
        string AlternateName { get; }
        string Comment { get; }
        string Description { get; }
        CustomPropertyManager CustomPropertyManager { get; }
    }

    public partial interface CustomPropertyManager
    {
        string Get(string FieldName);
        int GetType2(string FieldName);
        object GetNames();
    }

    public partial interface Dimension
    {
        int GetType();
        string FullName { get; }
        object GetValue3(int WhichConfigurations, object Config_names);
    }

    public partial interface DisplayDimension
    {
        Dimension GetDimension2(int Index);
    }

    public partial interface IFeature
    {
        object IsSuppressed2(int Config_opt, object Config_names);
    }

    public partial interface DesignTable
    {
        bool EditFeature();
        bool UpdateFeature();
        bool Updatable { get; set; }
        bool AutoAddNewParams { get; set; }
        bool AutoAddNewConfigs { get; set; }
        object EditTable2(bool NewWindow);
        bool UpdateTable(int UpdateType, bool CloseTable);
    }

    public abstract partial class SwDocument
    {
        /// <summary>
        /// 寸法を名前(D1@Sketch1)で探す。無ければ null。
        /// </summary>
        public object Parameter(string Name)
        {
            return Wrap(Root.Elements("Dimension").FirstOrDefault(d => (string)d.Attribute("Name") == Name), x => new SwDimension(this, x));
        }

        public bool HasDesignTable()
        {
            return Root.Element("DesignTable") != null;
        }

        public object GetDesignTable()
        {
            return Wrap(Root.Element("DesignTable"), x => new SwDesignTable(this, x));
        }

        /// <summary>
        /// 空の設計表を挿入する(名前付き範囲 Family は A2)
        /// </summary>
        public void InsertFamilyTableNew()
        {
            if (!HasDesignTable())
            {
                Root.Add(new XElement("DesignTable", new XElement("Name", new XAttribute("Name", "Family"), new XAttribute("Row", 2), new XAttribute("Column", 1))));
                Modified();
            }
        }

        public void DeleteDesignTable()
        {
            Root.Elements("DesignTable").Remove();
            Modified();
        }

        /// <summary>
        /// 画面に合わせる(このスタンドインには画面が無い)
        /// </summary>
        public void ViewZoomtofit2()
        {
        }

        /// <summary>
        /// ドキュメントのユーザー設定(オン・オフ。このスタンドインではファイルに書かず、既定はオフ)
        /// </summary>
        private readonly Dictionary<int, bool> toggles = new Dictionary<int, bool>();

        public bool GetUserPreferenceToggle(int UserPreferenceValue)
        {
            bool value;
            return toggles.TryGetValue(UserPreferenceValue, out value) && value;
        }

        public void SetUserPreferenceToggle(int UserPreferenceValue, bool OnFlag)
        {
            toggles[UserPreferenceValue] = OnFlag;
        }

        /// <summary>
        /// swInConfigurationOpts_e で指定されたコンフィギュレーション名
        /// </summary>
        internal IEnumerable<string> ConfigurationsFor(int opts, object names)
        {
            // Any option other than all configurations uses the passed names when there are some,
            // and the active configuration otherwise; in SOLIDWORKS the this-configuration option
            // reads only the active configuration and ignores the names.
            if (opts == (int)swInConfigurationOpts_e.swAllConfiguration)
            {
                return (string[])GetConfigurationNames();
            }
            return names == null ? new[] { ActiveConfigurationName } : (IEnumerable<string>)names;
        }

        /// <summary>
        /// 要素の属性のコンフィギュレーションごとの値(子の &lt;Configuration Name&gt; にあればそれ、無ければ要素のもの)
        /// </summary>
        internal static string PerConfiguration(XElement x, string configuration, string attribute)
        {
            XElement c = x.Elements("Configuration").FirstOrDefault(e => (string)e.Attribute("Name") == configuration);
            return (string)c?.Attribute(attribute) ?? (string)x.Attribute(attribute);
        }
    }

    public partial class SwPart
    {
        /// <summary>
        /// 選択できる対象: フィーチャーと、寸法(画面上の寸法 DisplayDimension として)
        /// </summary>
        internal override object FindByName(string name)
        {
            return base.FindByName(name) ?? Parameter(name);
        }
    }

    public partial class SwFeature
    {
        /// <summary>
        /// コンフィギュレーションごとの抑制(Suppressed 属性)
        /// </summary>
        public object IsSuppressed2(int Config_opt, object Config_names)
        {
            return Doc.ConfigurationsFor(Config_opt, Config_names).Select(c => SwDocument.PerConfiguration(X, c, "Suppressed") == "true").ToArray();
        }
    }

    public partial class SwConfiguration
    {
        /// <summary>
        /// 部品番号の元(swBOMPartNumberSource_e、既定はドキュメント名 1)
        /// </summary>
        public int BOMPartNoSource
        {
            get { return (int?)X.Attribute("BOMPartNoSource") ?? 1; }
        }

        public string AlternateName
        {
            get { return (string)X.Attribute("AlternateName") ?? ""; }
        }

        public string Comment
        {
            get { return (string)X.Attribute("Comment") ?? ""; }
        }

        public string Description
        {
            get { return (string)X.Attribute("Description") ?? ""; }
        }

        public CustomPropertyManager CustomPropertyManager
        {
            get { return new SwCustomPropertyManager(X); }
        }
    }

    /// <summary>
    /// コンフィギュレーションのユーザー定義プロパティ(&lt;Property Name Type Value&gt;)
    /// </summary>
    public class SwCustomPropertyManager : CustomPropertyManager
    {
        private readonly XElement configuration;

        internal SwCustomPropertyManager(XElement configuration)
        {
            this.configuration = configuration;
        }

        private XElement Find(string name)
        {
            return configuration.Elements("Property").FirstOrDefault(p => string.Equals((string)p.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase));
        }

        public string Get(string FieldName)
        {
            return (string)Find(FieldName)?.Attribute("Value") ?? "";
        }

        /// <summary>
        /// 種類(swCustomInfoType_e。Type 属性は swCustomInfo の後の名前: Text, Date, Number, Double, YesOrNo)
        /// </summary>
        public int GetType2(string FieldName)
        {
            XElement p = Find(FieldName);
            swCustomInfoType_e type;
            return p != null && Enum.TryParse("swCustomInfo" + (string)p.Attribute("Type"), out type) ? (int)type : (int)swCustomInfoType_e.swCustomInfoUnknown;
        }

        public object GetNames()
        {
            string[] names = configuration.Elements("Property").Select(p => (string)p.Attribute("Name")).ToArray();
            return names.Length == 0 ? null : names;
        }
    }

    /// <summary>
    /// 寸法(&lt;Dimension Name Value Angular&gt;、コンフィギュレーションごとの値は子の &lt;Configuration Name Value&gt;)。
    /// 画面で選択される寸法(DisplayDimension)も兼ねる。
    /// </summary>
    public class SwDimension : Dimension, DisplayDimension, ISwSelectable
    {
        private readonly SwDocument doc;
        private readonly XElement x;

        internal SwDimension(SwDocument doc, XElement x)
        {
            this.doc = doc;
            this.x = x;
        }

        public int SelectType
        {
            get { return 14; } // swSelDIMENSIONS
        }

        public Dimension GetDimension2(int Index)
        {
            // Index is ignored and the display dimension returns itself as its Dimension; in
            // SOLIDWORKS these are separate objects, and a second index reaches the second
            // dimension of a display dimension that has two, such as a chamfer.
            return this;
        }

        /// <summary>
        /// 設計表の見出しと同じ名前(D1@Sketch1)
        /// </summary>
        public string FullName
        {
            get { return (string)x.Attribute("Name"); }
        }

        /// <summary>
        /// swDimensionParamType_e
        /// </summary>
        int Dimension.GetType()
        {
            return (int)((bool?)x.Attribute("Angular") == true ? swDimensionParamType_e.swDimensionParamTypeDoubleAngular : swDimensionParamType_e.swDimensionParamTypeDoubleLinear);
        }

        /// <summary>
        /// コンフィギュレーションごとの値(ドキュメントの単位)
        /// </summary>
        public object GetValue3(int WhichConfigurations, object Config_names)
        {
            return doc.ConfigurationsFor(WhichConfigurations, Config_names).Select(c => double.Parse(SwDocument.PerConfiguration(x, c, "Value") ?? "0", System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }
    }

    /// <summary>
    /// 設計表(&lt;DesignTable Updatable AutoAddNewParams AutoAddNewConfigs&gt;、セルは Excel のスタンドインが読み書きする)。
    /// UpdateTable はシートを閉じるだけで、表の値をモデルへ反映しない。
    /// </summary>
    public class SwDesignTable : DesignTable
    {
        private readonly SwDocument doc;
        private readonly XElement x;

        internal SwDesignTable(SwDocument doc, XElement x)
        {
            this.doc = doc;
            this.x = x;
        }

        public bool EditFeature()
        {
            return true;
        }

        public bool UpdateFeature()
        {
            return true;
        }

        private bool Get(string name, bool defaultValue)
        {
            return (bool?)x.Attribute(name) ?? defaultValue;
        }

        private void Set(string name, bool value)
        {
            x.SetAttributeValue(name, value ? "true" : "false");
            doc.Modified();
        }

        public bool Updatable
        {
            get { return Get("Updatable", true); }
            set { Set("Updatable", value); }
        }

        public bool AutoAddNewParams
        {
            get { return Get("AutoAddNewParams", false); }
            set { Set("AutoAddNewParams", value); }
        }

        public bool AutoAddNewConfigs
        {
            get { return Get("AutoAddNewConfigs", false); }
            set { Set("AutoAddNewConfigs", value); }
        }

        /// <summary>
        /// 設計表のシート
        /// </summary>
        public object EditTable2(bool NewWindow)
        {
            // NewWindow is ignored and no Excel window opens, since the sheet reads and writes
            // this element's cells directly; SOLIDWORKS opens the table in Excel, and NewWindow
            // chooses a separate window.
            return new Worksheet(x, doc.Modified);
        }

        public bool UpdateTable(int UpdateType, bool CloseTable)
        {
            return true;
        }
    }
}

namespace SolidWorks.Interop.swconst
{
    public enum swCustomInfoType_e
    {
        swCustomInfoUnknown = 0,
        swCustomInfoNumber = 3,
        swCustomInfoDouble = 5,
        swCustomInfoYesOrNo = 11,
        swCustomInfoText = 30,
        swCustomInfoDate = 64
    }

    public enum swUserPreferenceToggle_e
    {
        swDisplayAnnotations = 192,
        swDisplayFeatureDimensions = 196
    }

    public enum swDimensionParamType_e
    {
        swDimensionParamTypeDoubleLinear = 1,
        swDimensionParamTypeDoubleAngular = 2
    }
}

// スタンドイン: 004 HoleColoring が呼ぶ SolidWorks API(穴ウィザードのデータ、フィーチャーの色、フィーチャー追加の通知)。
// 形式は stubs/README.md の「部品: 穴ウィザードと色」。
using System;
using System.Linq;
using System.Xml.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    /// <summary>
    /// Stands in for the hole-wizard data, feature colours and feature-added event by reading and
    /// writing elements of the document's XML: a hole feature carries a HoleWizard element, and
    /// each colour is an Appearance element tagged with the active configuration's name.
    /// </summary>
    public delegate int DPartDocEvents_AddItemNotifyEventHandler(int EntityType, string itemName);

    public partial interface PartDoc
    {
        event DPartDocEvents_AddItemNotifyEventHandler AddItemNotify;
    }

    public partial interface IFeature
    {
        object GetDefinition();
        object GetMaterialPropertyValues2(int Config_opt, object Config_names);
        bool SetMaterialPropertyValues2(object Material_property_values, int Config_opt, object Config_names);
        bool RemoveMaterialProperty();
    }

    public partial interface WizardHoleFeatureData2
    {
        int Type { get; }
        int Standard2 { get; }
        string Standard { get; }
        double HoleDiameter { get; }
        double CounterBoreDiameter { get; }
        double CounterBoreDepth { get; }
        double ThruHoleDiameter { get; }
    }

    public partial class SwPart
    {
        public event DPartDocEvents_AddItemNotifyEventHandler AddItemNotify;

        /// <summary>
        /// ホスト側の操作: フィーチャー(&lt;Feature&gt; 要素の XML)を部品に追加し、追加の通知を出す
        /// </summary>
        public void UserAddFeature(string xml)
        {
            XElement x = XElement.Parse(xml);
            if (x.Name != "Feature")
            {
                throw new ArgumentException("not a Feature element: " + x.Name);
            }
            Root.Add(x);
            Modified();
            AddItemNotify?.Invoke((int)swNotifyEntityType_e.swNotifyFeature, (string)x.Attribute("Name"));
        }
    }

    /// <summary>
    /// フィーチャーの定義(穴ウィザード &lt;HoleWizard&gt;)と色(コンフィギュレーションごとの &lt;Appearance&gt;)。
    /// 色はアクティブなコンフィギュレーションのものを読み書きする(プロジェクトは swThisConfiguration だけを使う)。
    /// </summary>
    public partial class SwFeature
    {
        public object GetDefinition()
        {
            XElement hole = X.Element("HoleWizard");
            return hole == null ? null : new SwWizardHoleData(hole);
        }

        private XElement Appearance
        {
            get { return X.Elements("Appearance").FirstOrDefault(a => (string)a.Attribute("Configuration") == Doc.ActiveConfigurationName); }
        }

        /// <summary>
        /// 9 個の値(赤, 緑, 青, 環境光, 拡散, 鏡面反射, 光沢, 透明度, 発光)。色が無ければすべて -1。
        /// </summary>
        public object GetMaterialPropertyValues2(int Config_opt, object Config_names)
        {
            XElement a = Appearance;
            return a == null ? Enumerable.Repeat(-1.0, 9).ToArray()
                : SwDocument.Numbers(a, "Values");
        }

        /// <summary>
        /// Config_opt and Config_names are ignored and the values always go to the active
        /// configuration, whereas SolidWorks applies them to the configurations those arguments
        /// select; GetMaterialPropertyValues2 here likewise reads only the active one.
        /// </summary>
        public bool SetMaterialPropertyValues2(object Material_property_values, int Config_opt, object Config_names)
        {
            RemoveMaterialProperty();
            X.Add(new XElement("Appearance", new XAttribute("Configuration", Doc.ActiveConfigurationName),
                new XAttribute("Values", SwDocument.NumberText((double[])Material_property_values))));
            Doc.Modified();
            return true;
        }

        public bool RemoveMaterialProperty()
        {
            XElement a = Appearance;
            if (a == null)
            {
                return false;
            }
            a.Remove();
            Doc.Modified();
            return true;
        }
    }

    /// <summary>
    /// 穴ウィザードのデータ(&lt;HoleWizard&gt; の属性、寸法はメートル)
    /// </summary>
    internal class SwWizardHoleData : WizardHoleFeatureData2
    {
        private readonly XElement x;

        internal SwWizardHoleData(XElement x)
        {
            this.x = x;
        }

        public int Type { get { return (int)x.Attribute("Type"); } }
        public int Standard2 { get { return (int?)x.Attribute("Standard2") ?? 0; } }
        public string Standard { get { return (string)x.Attribute("Standard") ?? ""; } }
        public double HoleDiameter { get { return (double?)x.Attribute("HoleDiameter") ?? 0; } }
        public double CounterBoreDiameter { get { return (double?)x.Attribute("CounterBoreDiameter") ?? 0; } }
        public double CounterBoreDepth { get { return (double?)x.Attribute("CounterBoreDepth") ?? 0; } }
        public double ThruHoleDiameter { get { return (double?)x.Attribute("ThruHoleDiameter") ?? 0; } }
    }
}

namespace SolidWorks.Interop.swconst
{
    public enum swNotifyEntityType_e
    {
        swNotifyFeature = 3
    }

    /// <summary>
    /// 穴ウィザードの穴の種類(プロジェクトは型に入れて値で比べるだけで、値の名前は使わない)
    /// </summary>
    public enum swWzdHoleTypes_e
    {
    }
}

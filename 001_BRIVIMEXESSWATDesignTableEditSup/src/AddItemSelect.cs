/*
 * A WinForms dialog lets the user pick one kind of design-table item (dimension, state, tolerance,
 * color, comment, description, custom property or parent) and, for some kinds, the model object it
 * refers to. Opening it hides the owner form; closing it shows the owner again and raises
 * Finished. Dimension, state and tolerance names arrive from non-modal SelectObject child forms
 * through their Committed events. Property names are gathered from every configuration of the
 * SolidWorks model. When OK passes validation, Committed fires while the controls still hold their
 * values, so subscribers read ItemName, ItemName_OtherLang, Type and DimensionType at that point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class AddItemSelect : Form
    {
        /// <summary>
        /// Property name removed from the combo list by GetAllPrpNames; the comparison there is
        /// exact and case-sensitive.
        /// </summary>
        private const string BOM_COUNT = "UNIT_OF_MEASURE";

        /// <summary>
        /// Form kept hidden while this dialog exists and made visible again in
        /// AddItemSelect_FormClosed.
        /// </summary>
        private Form owner;
        /// <summary>
        /// Chooses which label set ItemName uses; ItemName_OtherLang uses the other set.
        /// </summary>
        private bool isJapanese;
        private SolidWorks.Interop.sldworks.ModelDoc2 swModel;
        /// <summary>
        /// Raised only from btnOK_Click after validation passes, before the form closes.
        /// </summary>
        public event CommitEventHandler Committed;

        /// <summary>
        /// Raised on every close, whether by OK, the close button or the window frame, after the
        /// owner is shown again.
        /// </summary>
        public event FinishEventHandler Finished;
        /// <summary>
        /// Last DimensionType reported by a dimension SelectObject. It keeps that value if the user
        /// later switches to another item type, and stays 0 if no dimension was chosen.
        /// </summary>
        private int dimensionType = 0;

        public AddItemSelect(Form _owner, bool _isJapanese, SolidWorks.Interop.sldworks.ModelDoc2 _swModel)
        {
            owner = _owner;
            isJapanese = _isJapanese;
            swModel = _swModel;

            // The owner is hidden before the dialog is built; AddItemSelect_FormClosed undoes
            // this, so every path that closes the form restores the owner.
            owner.Visible = false;

            InitializeComponent();
        }

        /// <summary>
        /// Shared handler for all eight radio buttons that shows only the group box matching the
        /// checked button. It fires both for the button losing the check and for the one gaining
        /// it, and gives the same result each time. gbPartNumber has no radio button and is always
        /// hidden.
        /// </summary>
        private void rdoItemType_CheckedChanged(object sender, EventArgs e)
        {
            gbDimention.Visible = this.rdoDimension.Checked;
            gbState.Visible = this.rdoState.Checked;
            gbTolerance.Visible = this.rdoTolerance.Checked;
            gbPartNumber.Visible = false;
            gbColor.Visible = this.rdoColor.Checked;
            gbComment.Visible = this.rdoComment.Checked;
            gbDescription.Visible = this.rdoDescription.Checked;
            gbPrp.Visible = this.rdoPrp.Checked;
            gbParent.Visible = this.rdoParent.Checked;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        
        private void AddItemSelect_Load(object sender, EventArgs e)
        {
            // Checking this raises rdoItemType_CheckedChanged, so only gbDimention is visible at
            // start.
            rdoDimension.Checked = true;
            
            string[] prpNames = GetAllPrpNames(swModel);
            // With no properties the combo is disabled and stays empty, so choosing the property
            // type makes btnOK_Click warn with MSG_010.
            if (prpNames.Length > 0)
            {
                cmbPrp.Items.AddRange(prpNames);
                cmbPrp.SelectedIndex = 0;
            }
            else
            {
                cmbPrp.Enabled = false;
            }
        }

        private void AddItemSelect_FormClosed(object sender, FormClosedEventArgs e)
        {
            owner.Visible = true;

            // Passes the FormClosedEventArgs on, so Finished subscribers receive that object as
            // their EventArgs.
            OnFinish(e);
        }

        /// <summary>
        /// Checks that the selected type has its required input; the name boxes are read-only, so
        /// only the Select buttons can fill them. Color, comment, description and parent need no
        /// input. On a failure it warns, focuses the control that supplies the value, and leaves
        /// the form open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // 寸法
            if (this.rdoDimension.Checked && (this.txtDimensionName.Text.Equals("")))
            {
                BRIVIMEX.ES.SWAT.Common.Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties.Resources.MSG_008);
                this.btnDimensionSelect.Focus();
                return;
            }

            // 状態
            if (this.rdoState.Checked && this.txtStateName.Text.Equals(""))
            {
                BRIVIMEX.ES.SWAT.Common.Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties.Resources.MSG_009);
                this.btnStateSelect.Focus();
                return;
            }

            // 公差
            if (this.rdoTolerance.Checked && this.txtToleranceName.Text.Equals(""))
            {
                BRIVIMEX.ES.SWAT.Common.Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties.Resources.MSG_008);
                this.btnToleranceSelect.Focus();
                return;
            }

            // PRP
            if (this.rdoPrp.Checked && this.cmbPrp.Text.Equals(""))
            {
                BRIVIMEX.ES.SWAT.Common.Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties.Resources.MSG_010);
                this.cmbPrp.Focus();
                return;
            }
            
            // Committed fires before Close so subscribers can still read the selection properties
            // from the open form; Close then raises Finished through FormClosed.
            OnCommit(e);

            Close();
        }

        /// <summary>
        /// Opens a non-modal SelectObject child owned by this dialog. The result arrives later
        /// through dso_Committed, and dso_Finished detaches both handlers.
        /// </summary>
        private void btnDimensionSelect_Click(object sender, EventArgs e)
        {
            SelectObject dso = new SelectObject(this, SelectObject.ObjectType.Dimension, swModel);
            dso.Committed += new CommitEventHandler(dso_Committed);
            dso.Finished += new FinishEventHandler(dso_Finished);
            dso.Show(this);
        }

        private void dso_Committed(Object sender, EventArgs e)
        {
            this.txtDimensionName.Text = ((SelectObject)sender).ObjectName;
            // Stored together with the name so DimensionType matches the most recently chosen
            // dimension.
            this.dimensionType = ((SelectObject)sender).DimensionType;
        }

        /// <summary>
        /// Removes this form's handlers from the child once it finishes, so the closed child keeps
        /// no delegates pointing back here.
        /// </summary>
        private void dso_Finished(Object sender, EventArgs e)
        {
            ((SelectObject)sender).Committed -= dso_Committed;
            ((SelectObject)sender).Finished -= dso_Finished;
        }

        /// <summary>
        /// Same pattern as btnDimensionSelect_Click, but only the object name is kept.
        /// </summary>
        private void btnToleranceSelect_Click(object sender, EventArgs e)
        {
            SelectObject tso = new SelectObject(this, SelectObject.ObjectType.Tolerance, swModel);
            tso.Committed += new CommitEventHandler(tso_Committed);
            tso.Finished += new FinishEventHandler(tso_Finished);
            tso.Show(this);
        }

        private void tso_Committed(Object sender, EventArgs e)
        {
            this.txtToleranceName.Text = ((SelectObject)sender).ObjectName;
        }

        private void tso_Finished(Object sender, EventArgs e)
        {
            ((SelectObject)sender).Committed -= tso_Committed;
            ((SelectObject)sender).Finished -= tso_Finished;
        }

        /// <summary>
        /// Same pattern for states; the chosen name fills txtStateName.
        /// </summary>
        private void btnStateSelect_Click(object sender, EventArgs e)
        {
            SelectObject sso = new SelectObject(this, SelectObject.ObjectType.State, swModel);
            sso.Committed += new CommitEventHandler(sso_Committed);
            sso.Finished += new FinishEventHandler(sso_Finished);
            sso.Show(this);
        }

        private void sso_Committed(Object sender, EventArgs e)
        {
            this.txtStateName.Text = ((SelectObject)sender).ObjectName;
        }

        private void sso_Finished(Object sender, EventArgs e)
        {
            ((SelectObject)sender).Committed -= sso_Committed;
            ((SelectObject)sender).Finished -= sso_Finished;
        }
        
        /// <summary>
        /// Builds the combo list of custom property names from every configuration of the model.
        /// Names are merged case-insensitively and the first spelling seen is kept: if one
        /// configuration has "Material" and a later one has "MATERIAL", only "Material" is listed.
        /// A configuration whose GetNames returns null adds nothing. The result keeps first-seen
        /// order.
        /// </summary>
        private string[] GetAllPrpNames(SolidWorks.Interop.sldworks.ModelDoc2 swModel)
        {
            List<string> prpNames = new List<string>();

            foreach (string configName in (string[])swModel.GetConfigurationNames())
            {
                SolidWorks.Interop.sldworks.Configuration swConfig;
                SolidWorks.Interop.sldworks.CustomPropertyManager swCustPropMan;

                swConfig = (SolidWorks.Interop.sldworks.Configuration)swModel.GetConfigurationByName(configName);
                swCustPropMan = swConfig.CustomPropertyManager;

                string[] names = (string[])swCustPropMan.GetNames();
                if (names != null)
                {
                    foreach (string prpName in names)
                    {
                        // ToUpper on both sides makes the duplicate check case-insensitive; Exists
                        // scans the whole list for each name.
                        if (!prpNames.Exists(delegate(String name) { return name.ToUpper().Equals(prpName.ToUpper()); }))
                        {
                            prpNames.Add(prpName);
                        }
                    }
                }
            }

            //員数は除外する
            prpNames.RemoveAll(name => name.Equals(BOM_COUNT));

            string[] names2 = new string[prpNames.Count];
            prpNames.CopyTo(names2, 0);

            return names2;
        }

        /// <summary>
        /// Checks for subscribers before invoking, since raising the event with none attached would
        /// throw a NullReferenceException.
        /// </summary>
        protected void OnCommit(EventArgs e)
        {
            if (this.Committed != null)
            {
                this.Committed(this, e);
            }
        }

        protected void OnFinish(EventArgs e)
        {
            if (this.Finished != null)
            {
                this.Finished(this, e);
            }
        }

        /// <summary>
        /// Key for the chosen item in the label set picked by isJapanese. A dimension returns the
        /// selected dimension name unchanged. State, tolerance and property append "@" and the
        /// chosen name, and color, comment, description and parent return a fixed label. Example:
        /// with isJapanese false, state selected and txtStateName "Default", the result is
        /// "$STATE@Default". If no radio button is checked, it returns an empty string.
        /// </summary>
        public string ItemName
        {
            get
            {
                string itemName = "";
                if (this.rdoDimension.Checked)
                {
                    // 寸法
                    itemName = this.txtDimensionName.Text;
                }
                else if (this.rdoState.Checked)
                {
                    // 状態
                    if (this.isJapanese)
                    {
                        itemName = "$状態";
                    }
                    else
                    {
                        itemName = "$STATE";
                    }
                    itemName += "@" + this.txtStateName.Text;
                }
                else if (this.rdoTolerance.Checked)
                {
                    // 公差
                    if (this.isJapanese)
                    {
                        itemName = "$公差";
                    }
                    else
                    {
                        itemName = "$TOLERANCE";
                    }
                    itemName += "@" + this.txtToleranceName.Text;
                }
                else if (this.rdoColor.Checked)
                {
                    // 表示色
                    if (this.isJapanese)
                    {
                        itemName = "$色";
                    }
                    else
                    {
                        itemName = "$COLOR";
                    }
                }
                else if (this.rdoComment.Checked)
                {
                    // 自由文字
                    if (this.isJapanese)
                    {
                        itemName = "$コメント";
                    }
                    else
                    {
                        itemName = "$COMMENT";
                    }
                }
                else if (this.rdoDescription.Checked)
                {
                    // 注記
                    if (this.isJapanese)
                    {
                        itemName = "$注記";
                    }
                    else
                    {
                        itemName = "$DESCRIPTION";
                    }
                }
                else if (this.rdoPrp.Checked)
                {
                    // Both branches give "$PRP", so the property key is the same in either
                    // language.
                    if (this.isJapanese)
                    {
                        itemName = "$PRP";
                    }
                    else
                    {
                        itemName = "$PRP";
                    }
                    itemName += "@" + this.cmbPrp.Text;
                }
                else if (this.rdoParent.Checked)
                {
                    // 親
                    if (this.isJapanese)
                    {
                        itemName = "$親";
                    }
                    else
                    {
                        itemName = "$PARENT";
                    }
                }

                return itemName;
            }
        }

        /// <summary>
        /// Maps the checked radio button to AbstractItem.ItemType and falls back to Dimension when
        /// none is checked; the branch order matches ItemName.
        /// </summary>
        public AbstractItem.ItemType Type
        {
            get
            {
                AbstractItem.ItemType type = AbstractItem.ItemType.Dimension;

                if (this.rdoDimension.Checked)
                {
                    type = AbstractItem.ItemType.Dimension;
                }
                else if (this.rdoState.Checked)
                {
                    type = AbstractItem.ItemType.State;
                }
                else if (this.rdoTolerance.Checked)
                {
                    type = AbstractItem.ItemType.Tolerance;
                }
                else if (this.rdoColor.Checked)
                {
                    type = AbstractItem.ItemType.Color;
                }
                else if (this.rdoComment.Checked)
                {
                    type = AbstractItem.ItemType.Comment;
                }
                else if (this.rdoDescription.Checked)
                {
                    type = AbstractItem.ItemType.Description;
                }
                else if (this.rdoPrp.Checked)
                {
                    type = AbstractItem.ItemType.Prp;
                }
                else if (this.rdoParent.Checked)
                {
                    type = AbstractItem.ItemType.Parent;
                }

                return type;
            }
        }

        /// <summary>
        /// Mirror of ItemName with the language test inverted, giving the same item's key in the
        /// other label set. With isJapanese true, state selected and txtStateName "Default",
        /// ItemName is "$状態@Default" while this returns "$STATE@Default". Dimension names and the
        /// property prefix come out identical in both.
        /// </summary>
        public string ItemName_OtherLang
        {
            get
            {
                string itemName = "";
                if (this.rdoDimension.Checked)
                {
                    // 寸法
                    itemName = this.txtDimensionName.Text;
                }
                else if (this.rdoState.Checked)
                {
                    // 状態
                    if (!this.isJapanese)
                    {
                        itemName = "$状態";
                    }
                    else
                    {
                        itemName = "$STATE";
                    }
                    itemName += "@" + this.txtStateName.Text;
                }
                else if (this.rdoTolerance.Checked)
                {
                    // 公差
                    if (!this.isJapanese)
                    {
                        itemName = "$公差";
                    }
                    else
                    {
                        itemName = "$TOLERANCE";
                    }
                    itemName += "@" + this.txtToleranceName.Text;
                }
                else if (this.rdoColor.Checked)
                {
                    // 表示色
                    if (!this.isJapanese)
                    {
                        itemName = "$色";
                    }
                    else
                    {
                        itemName = "$COLOR";
                    }
                }
                else if (this.rdoComment.Checked)
                {
                    // 自由文字
                    if (!this.isJapanese)
                    {
                        itemName = "$コメント";
                    }
                    else
                    {
                        itemName = "$COMMENT";
                    }
                }
                else if (this.rdoDescription.Checked)
                {
                    // 注記
                    if (!this.isJapanese)
                    {
                        itemName = "$注記";
                    }
                    else
                    {
                        itemName = "$DESCRIPTION";
                    }
                }
                else if (this.rdoPrp.Checked)
                {
                    // PRP
                    if (!this.isJapanese)
                    {
                        itemName = "$PRP";
                    }
                    else
                    {
                        itemName = "$PRP";
                    }
                    itemName += "@" + this.cmbPrp.Text;
                }
                else if (this.rdoParent.Checked)
                {
                    // 親
                    if (!this.isJapanese)
                    {
                        itemName = "$親";
                    }
                    else
                    {
                        itemName = "$PARENT";
                    }
                }

                return itemName;
            }
        }

        /// <summary>
        /// Meaningful only when Type is Dimension; see dimensionType.
        /// </summary>
        public int DimensionType
        {
            get
            {
                return this.dimensionType;
            }
        }

        private IContainer components = null;

        /// <summary>
        /// Nothing in this class assigns components, so in practice only the base form disposal
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; captions, positions and sizes come from the form's resource file
        /// through ApplyResources. Every radio button shares rdoItemType_CheckedChanged, the name
        /// boxes are read-only, and the form is fixed-size, top-most and hidden from the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddItemSelect));
            this.rdoDimension = new RadioButton();
            this.rdoState = new RadioButton();
            this.rdoTolerance = new RadioButton();
            this.rdoDescription = new RadioButton();
            this.rdoParent = new RadioButton();
            this.rdoPrp = new RadioButton();
            this.rdoComment = new RadioButton();
            this.rdoColor = new RadioButton();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.gbDimention = new GroupBox();
            this.txtDimensionName = new TextBox();
            this.btnDimensionSelect = new Button();
            this.label1 = new Label();
            this.gbState = new GroupBox();
            this.txtStateName = new TextBox();
            this.btnStateSelect = new Button();
            this.label2 = new Label();
            this.gbTolerance = new GroupBox();
            this.txtToleranceName = new TextBox();
            this.btnToleranceSelect = new Button();
            this.label3 = new Label();
            this.gbColor = new GroupBox();
            this.label5 = new Label();
            this.gbComment = new GroupBox();
            this.label6 = new Label();
            this.gbDescription = new GroupBox();
            this.label7 = new Label();
            this.gbPrp = new GroupBox();
            this.cmbPrp = new ComboBox();
            this.label8 = new Label();
            this.gbParent = new GroupBox();
            this.label9 = new Label();
            this.gbPartNumber = new GroupBox();
            this.label4 = new Label();
            this.gbDimention.SuspendLayout();
            this.gbState.SuspendLayout();
            this.gbTolerance.SuspendLayout();
            this.gbColor.SuspendLayout();
            this.gbComment.SuspendLayout();
            this.gbDescription.SuspendLayout();
            this.gbPrp.SuspendLayout();
            this.gbParent.SuspendLayout();
            this.gbPartNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdoDimension
            // 
            resources.ApplyResources(this.rdoDimension, "rdoDimension");
            this.rdoDimension.Name = "rdoDimension";
            this.rdoDimension.UseVisualStyleBackColor = true;
            this.rdoDimension.CheckedChanged += new EventHandler(this.rdoItemType_CheckedChanged);
            // 
            // rdoState
            // 
            resources.ApplyResources(this.rdoState, "rdoState");
            this.rdoState.Name = "rdoState";
            this.rdoState.UseVisualStyleBackColor = true;
            this.rdoState.CheckedChanged += new EventHandler(this.rdoItemType_CheckedChanged);
            // 
            // rdoTolerance
            // 
            resources.ApplyResources(this.rdoTolerance, "rdoTolerance");
            this.rdoTolerance.Name = "rdoTolerance";
            this.rdoTolerance.UseVisualStyleBackColor = true;
            this.rdoTolerance.CheckedChanged += new EventHandler(this.rdoItemType_CheckedChanged);
            // 
            // rdoDescription
            // 
            resources.ApplyResources(this.rdoDescription, "rdoDescription");
            this.rdoDescription.Name = "rdoDescription";
            this.rdoDescription.UseVisualStyleBackColor = true;
            this.rdoDescription.CheckedChanged += new EventHandler(this.rdoItemType_CheckedChanged);
            // 
            // rdoParent
            // 
            resources.ApplyResources(this.rdoParent, "rdoParent");
            this.rdoParent.Name = "rdoParent";
            this.rdoParent.UseVisualStyleBackColor = true;
            this.rdoParent.CheckedChanged += new EventHandler(this.rdoItemType_CheckedChanged);
            // 
            // rdoPrp
            // 
            resources.ApplyResources(this.rdoPrp, "rdoPrp");
            this.rdoPrp.Name = "rdoPrp";
            this.rdoPrp.UseVisualStyleBackColor = true;
            this.rdoPrp.CheckedChanged += new EventHandler(this.rdoItemType_CheckedChanged);
            // 
            // rdoComment
            // 
            resources.ApplyResources(this.rdoComment, "rdoComment");
            this.rdoComment.Name = "rdoComment";
            this.rdoComment.UseVisualStyleBackColor = true;
            this.rdoComment.CheckedChanged += new EventHandler(this.rdoItemType_CheckedChanged);
            // 
            // rdoColor
            // 
            resources.ApplyResources(this.rdoColor, "rdoColor");
            this.rdoColor.Name = "rdoColor";
            this.rdoColor.UseVisualStyleBackColor = true;
            this.rdoColor.CheckedChanged += new EventHandler(this.rdoItemType_CheckedChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // gbDimention
            // 
            resources.ApplyResources(this.gbDimention, "gbDimention");
            this.gbDimention.Controls.Add(this.txtDimensionName);
            this.gbDimention.Controls.Add(this.btnDimensionSelect);
            this.gbDimention.Controls.Add(this.label1);
            this.gbDimention.Name = "gbDimention";
            this.gbDimention.TabStop = false;
            // 
            // txtDimensionName
            // 
            resources.ApplyResources(this.txtDimensionName, "txtDimensionName");
            this.txtDimensionName.Name = "txtDimensionName";
            this.txtDimensionName.ReadOnly = true;
            this.txtDimensionName.TabStop = false;
            // 
            // btnDimensionSelect
            // 
            resources.ApplyResources(this.btnDimensionSelect, "btnDimensionSelect");
            this.btnDimensionSelect.Name = "btnDimensionSelect";
            this.btnDimensionSelect.UseVisualStyleBackColor = true;
            this.btnDimensionSelect.Click += new EventHandler(this.btnDimensionSelect_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbState
            // 
            resources.ApplyResources(this.gbState, "gbState");
            this.gbState.Controls.Add(this.txtStateName);
            this.gbState.Controls.Add(this.btnStateSelect);
            this.gbState.Controls.Add(this.label2);
            this.gbState.Name = "gbState";
            this.gbState.TabStop = false;
            // 
            // txtStateName
            // 
            resources.ApplyResources(this.txtStateName, "txtStateName");
            this.txtStateName.Name = "txtStateName";
            this.txtStateName.ReadOnly = true;
            this.txtStateName.TabStop = false;
            // 
            // btnStateSelect
            // 
            resources.ApplyResources(this.btnStateSelect, "btnStateSelect");
            this.btnStateSelect.Name = "btnStateSelect";
            this.btnStateSelect.UseVisualStyleBackColor = true;
            this.btnStateSelect.Click += new EventHandler(this.btnStateSelect_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gbTolerance
            // 
            resources.ApplyResources(this.gbTolerance, "gbTolerance");
            this.gbTolerance.Controls.Add(this.txtToleranceName);
            this.gbTolerance.Controls.Add(this.btnToleranceSelect);
            this.gbTolerance.Controls.Add(this.label3);
            this.gbTolerance.Name = "gbTolerance";
            this.gbTolerance.TabStop = false;
            // 
            // txtToleranceName
            // 
            resources.ApplyResources(this.txtToleranceName, "txtToleranceName");
            this.txtToleranceName.Name = "txtToleranceName";
            this.txtToleranceName.ReadOnly = true;
            this.txtToleranceName.TabStop = false;
            // 
            // btnToleranceSelect
            // 
            resources.ApplyResources(this.btnToleranceSelect, "btnToleranceSelect");
            this.btnToleranceSelect.Name = "btnToleranceSelect";
            this.btnToleranceSelect.UseVisualStyleBackColor = true;
            this.btnToleranceSelect.Click += new EventHandler(this.btnToleranceSelect_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gbColor
            // 
            resources.ApplyResources(this.gbColor, "gbColor");
            this.gbColor.Controls.Add(this.label5);
            this.gbColor.Name = "gbColor";
            this.gbColor.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.label5.Name = "label5";
            // 
            // gbComment
            // 
            resources.ApplyResources(this.gbComment, "gbComment");
            this.gbComment.Controls.Add(this.label6);
            this.gbComment.Name = "gbComment";
            this.gbComment.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.label6.Name = "label6";
            // 
            // gbDescription
            // 
            resources.ApplyResources(this.gbDescription, "gbDescription");
            this.gbDescription.Controls.Add(this.label7);
            this.gbDescription.Name = "gbDescription";
            this.gbDescription.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.label7.Name = "label7";
            // 
            // gbPrp
            // 
            resources.ApplyResources(this.gbPrp, "gbPrp");
            this.gbPrp.Controls.Add(this.cmbPrp);
            this.gbPrp.Controls.Add(this.label8);
            this.gbPrp.Name = "gbPrp";
            this.gbPrp.TabStop = false;
            // 
            // cmbPrp
            // 
            resources.ApplyResources(this.cmbPrp, "cmbPrp");
            this.cmbPrp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrp.FormattingEnabled = true;
            this.cmbPrp.Name = "cmbPrp";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // gbParent
            // 
            resources.ApplyResources(this.gbParent, "gbParent");
            this.gbParent.Controls.Add(this.label9);
            this.gbParent.Name = "gbParent";
            this.gbParent.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.label9.Name = "label9";
            // 
            // gbPartNumber
            // 
            resources.ApplyResources(this.gbPartNumber, "gbPartNumber");
            this.gbPartNumber.Controls.Add(this.label4);
            this.gbPartNumber.Name = "gbPartNumber";
            this.gbPartNumber.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.label4.Name = "label4";
            // 
            // AddItemSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rdoColor);
            this.Controls.Add(this.rdoComment);
            this.Controls.Add(this.rdoPrp);
            this.Controls.Add(this.rdoParent);
            this.Controls.Add(this.rdoDescription);
            this.Controls.Add(this.rdoTolerance);
            this.Controls.Add(this.rdoState);
            this.Controls.Add(this.rdoDimension);
            this.Controls.Add(this.gbPartNumber);
            this.Controls.Add(this.gbPrp);
            this.Controls.Add(this.gbDescription);
            this.Controls.Add(this.gbComment);
            this.Controls.Add(this.gbColor);
            this.Controls.Add(this.gbTolerance);
            this.Controls.Add(this.gbParent);
            this.Controls.Add(this.gbDimention);
            this.Controls.Add(this.gbState);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddItemSelect";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(this.AddItemSelect_FormClosed);
            this.Load += new EventHandler(this.AddItemSelect_Load);
            this.gbDimention.ResumeLayout(false);
            this.gbDimention.PerformLayout();
            this.gbState.ResumeLayout(false);
            this.gbState.PerformLayout();
            this.gbTolerance.ResumeLayout(false);
            this.gbTolerance.PerformLayout();
            this.gbColor.ResumeLayout(false);
            this.gbColor.PerformLayout();
            this.gbComment.ResumeLayout(false);
            this.gbComment.PerformLayout();
            this.gbDescription.ResumeLayout(false);
            this.gbDescription.PerformLayout();
            this.gbPrp.ResumeLayout(false);
            this.gbPrp.PerformLayout();
            this.gbParent.ResumeLayout(false);
            this.gbParent.PerformLayout();
            this.gbPartNumber.ResumeLayout(false);
            this.gbPartNumber.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each gb group box holds the input for the radio button of the same kind.
        /// </summary>
        private RadioButton rdoDimension;
        private RadioButton rdoState;
        private RadioButton rdoTolerance;
        private RadioButton rdoDescription;
        private RadioButton rdoParent;
        private RadioButton rdoPrp;
        private RadioButton rdoComment;
        private RadioButton rdoColor;
        private Button btnOK;
        private Button btnClose;
        private GroupBox gbDimention;
        private TextBox txtDimensionName;
        private Label label1;
        private Button btnDimensionSelect;
        private GroupBox gbState;
        private TextBox txtStateName;
        private Label label2;
        private Button btnStateSelect;
        private GroupBox gbTolerance;
        private TextBox txtToleranceName;
        private Label label3;
        private Button btnToleranceSelect;
        private GroupBox gbColor;
        private Label label5;
        private GroupBox gbComment;
        private Label label6;
        private GroupBox gbDescription;
        private Label label7;
        private GroupBox gbPrp;
        private ComboBox cmbPrp;
        private Label label8;
        private GroupBox gbParent;
        private Label label9;
        private GroupBox gbPartNumber;
        private Label label4;
    }
}

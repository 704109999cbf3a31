using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Belrilor.AesEdsCreator.Data;
using Belrilor.AesEdsCreator.Generator;
using Belrilor.CodeIsolators.Gui;
using Belrilor.CodeIsolators.IO;

namespace Belrilor.AesEdsCreator
{
    /// <summary>
    /// Main window: creates the parts, fills both module pickers from the catalogue and hands the
    /// selected modules to the EDS generator.
    /// </summary>
    public class MainForm : Form
    {
        #region Constructor
        public MainForm()
        {
            this.applicationSettings = new ApplicationSettings();
            this.moduleSetReader = new ModuleSetReader();
            this.file = new DefaultFile();
            IPath path = new DefaultPath();
            this.edsGenerator = new EdsGenerator(new EdsFile(this.file, path), new DataTypeSizes(), this.applicationSettings, this.file, path);
            this.electricModuleSelection = new ModuleSelectionControl();
            this.pneumaticModuleSelection = new ModuleSelectionControl();

            InitializeComponent();
            this.LoadModules();
        }
        #endregion

        #region MyVars
        private readonly IApplicationSettings applicationSettings;
        private readonly IModuleSetReader moduleSetReader;
        private readonly IFile file;
        private readonly IEdsGenerator edsGenerator;
        private readonly IModuleSelectionControl electricModuleSelection;
        private readonly IModuleSelectionControl pneumaticModuleSelection;
        #endregion

        #region Controls
        private TableLayoutPanel tableLayoutPanel;
        private GroupBox grpElectricModules;
        private GroupBox grpPneumaticModules;
        private FlowLayoutPanel buttonPanel;
        private Label lblProductName;
        private TextBox txtProductName;
        private Button btnGenerate;
        private Button btnInfo;
        #endregion

        #region Events
        private void OnGenerateButtonClick(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "EDS-Dateien (*.eds)|*.eds";
                saveFileDialog.FileName = this.txtProductName.Text + ".eds";
                if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                    return;

                try
                {
                    this.edsGenerator.Generate(this.electricModuleSelection.SelectedModules, this.pneumaticModuleSelection.SelectedModules, this.txtProductName.Text, saveFileDialog.FileName);
                    MessageBox.Show(this, "Die EDS-Datei wurde erzeugt: " + saveFileDialog.FileName, "EDS erzeugen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void OnInfoButtonClick(object sender, EventArgs e)
        {
            using (AboutDialog aboutDialog = new AboutDialog(Assembly.GetExecutingAssembly()))
            {
                IDialog dialog = aboutDialog;
                dialog.ShowDialog(this);
            }
        }
        #endregion

        #region Worker
        /// <summary>
        /// Reads the catalogue and fills both pickers before they are shown.
        /// </summary>
        private void LoadModules()
        {
            IModuleSet moduleSet;
            int electricBusMaxCount, pneumaticBusMaxCount;

            using (Stream stream = this.file.OpenRead(this.applicationSettings.ModuleDefinitionFile))
                moduleSet = this.moduleSetReader.Read(stream, out electricBusMaxCount, out pneumaticBusMaxCount);

            foreach (IModule module in moduleSet.ElectricModules)
                this.electricModuleSelection.SourceModules.Add(module);
            foreach (IModule module in moduleSet.PneumaticModules)
                this.pneumaticModuleSelection.SourceModules.Add(module);

            this.electricModuleSelection.SelectedItemsMaxCount = electricBusMaxCount;
            this.pneumaticModuleSelection.SelectedItemsMaxCount = pneumaticBusMaxCount;
        }
        #endregion

        #region Designer
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.grpElectricModules = new GroupBox();
            this.grpPneumaticModules = new GroupBox();
            this.buttonPanel = new FlowLayoutPanel();
            this.lblProductName = new Label();
            this.txtProductName = new TextBox();
            this.btnGenerate = new Button();
            this.btnInfo = new Button();
            this.tableLayoutPanel.SuspendLayout();
            this.grpElectricModules.SuspendLayout();
            this.grpPneumaticModules.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.Controls.Add(this.grpElectricModules, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.grpPneumaticModules, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.buttonPanel, 0, 2);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // grpElectricModules
            // 
            this.grpElectricModules.Controls.Add(this.electricModuleSelection.Gui);
            this.grpElectricModules.Dock = DockStyle.Fill;
            this.grpElectricModules.Name = "grpElectricModules";
            this.grpElectricModules.TabIndex = 0;
            this.grpElectricModules.Text = "Elektrische Module";
            this.electricModuleSelection.Gui.Dock = DockStyle.Fill;
            // 
            // grpPneumaticModules
            // 
            this.grpPneumaticModules.Controls.Add(this.pneumaticModuleSelection.Gui);
            this.grpPneumaticModules.Dock = DockStyle.Fill;
            this.grpPneumaticModules.Name = "grpPneumaticModules";
            this.grpPneumaticModules.TabIndex = 1;
            this.grpPneumaticModules.Text = "Pneumatische Module";
            this.pneumaticModuleSelection.Gui.Dock = DockStyle.Fill;
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.Controls.Add(this.lblProductName);
            this.buttonPanel.Controls.Add(this.txtProductName);
            this.buttonPanel.Controls.Add(this.btnGenerate);
            this.buttonPanel.Controls.Add(this.btnInfo);
            this.buttonPanel.Dock = DockStyle.Fill;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.TabIndex = 2;
            // 
            // lblProductName
            // 
            this.lblProductName.Anchor = AnchorStyles.Left;
            this.lblProductName.AutoSize = true;
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.TabIndex = 0;
            this.lblProductName.Text = "Produktname";
            // 
            // txtProductName
            // 
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Size = new System.Drawing.Size(250, 20);
            this.txtProductName.TabIndex = 1;
            // 
            // btnGenerate
            // 
            this.btnGenerate.AutoSize = true;
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.TabIndex = 2;
            this.btnGenerate.Text = "EDS erzeugen";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new EventHandler(this.OnGenerateButtonClick);
            // 
            // btnInfo
            // 
            this.btnInfo.AutoSize = true;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.TabIndex = 3;
            this.btnInfo.Text = "Info";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new EventHandler(this.OnInfoButtonClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 700);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "MainForm";
            this.Text = "EDS-Generator";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.grpElectricModules.ResumeLayout(false);
            this.grpPneumaticModules.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

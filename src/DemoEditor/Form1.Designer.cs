using System;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using System.Drawing;
using System.Media;
using System.ComponentModel;
using DemoEditor.Properties;

namespace DemoEditor {
    public partial class Form1 : Form {

        /// <summary>
        /// Layout stays suspended and trackbars stay in BeginInit until every property is set, then
        /// resume together.
        /// </summary>
        private void InitializeComponent() {
        	this.components = new System.ComponentModel.Container();
        		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
        		this.contextMenuStripPart = new System.Windows.Forms.ContextMenuStrip(this.components);
        		this.cutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        		this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        		this.toolStripLooping = new System.Windows.Forms.ToolStripMenuItem();
        		this.enabledToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.colorToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        		this.speedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
        		this.mergeSelectedPartsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        		this.snapStartLengthToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        		this.snapStartToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
        		this.snapLengthToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        		this.fitInGapToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
        		this.partFoldUnfoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.addToTemplateLibraryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.menuStrip1 = new System.Windows.Forms.MenuStrip();
        		this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        		this.toolStripMusic = new System.Windows.Forms.ToolStripMenuItem();
        		this.setTicksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemImportFunctions = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemSuperStylor = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
        		this.toolStripGenerateRelease = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        		this.toolStripMenuItemQuit = new System.Windows.Forms.ToolStripMenuItem();
        		this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemSelectNone = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        		this.toolStripMenuItemCreatePart = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        		this.toolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        		this.toolStripMenuItemEnabled = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemRename = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemColor = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemSpeed = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        		this.toolStripMenuItemSnapStartlength = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemSnapStart = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemSnapLength = new System.Windows.Forms.ToolStripMenuItem();
        		this.toolStripMenuItemFitInGap = new System.Windows.Forms.ToolStripMenuItem();
        		this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.showhideLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.makeLogActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.dumpPartsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.callInitPartsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.reloadHLSLEffectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.reload3DSScenesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.reloadTexturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.hideUnboundParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
        		this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
        		this.hScrollBar2 = new System.Windows.Forms.HScrollBar();
        		this.vScrollBar2 = new System.Windows.Forms.VScrollBar();
        		this.timerSuperStylor = new System.Windows.Forms.Timer(this.components);
        		this.timerToolTip = new System.Windows.Forms.Timer(this.components);
        		this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        		this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
        		this.timerDemo = new System.Windows.Forms.Timer(this.components);
        		this.labelSpeed = new System.Windows.Forms.Label();
        		this.timerRender = new System.Windows.Forms.Timer(this.components);
        		this.timerUpdateGUI = new System.Windows.Forms.Timer(this.components);
        		this.labelTime = new System.Windows.Forms.Label();
        		this.labelFPS = new System.Windows.Forms.Label();
        		this.contextMenuStripFunction = new System.Windows.Forms.ContextMenuStrip(this.components);
        		this.fctDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.fctFoldUnfoldToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        		this.splitPartHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.contextMenuStripParameter = new System.Windows.Forms.ContextMenuStrip(this.components);
        		this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.parUnboundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.toggleHiddenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.setMinmaxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.setSampleHoldTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.noneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.sampleHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.resetLinearsplinePointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.useReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.undoReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        		this.renameToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        		this.label1 = new System.Windows.Forms.Label();
        		this.label2 = new System.Windows.Forms.Label();
        		this.tabControl1 = new System.Windows.Forms.TabControl();
        		this.tabPageSound = new System.Windows.Forms.TabPage();
        		this.textBoxSoundOffset = new System.Windows.Forms.TextBox();
        		this.textBoxSoundFactor = new System.Windows.Forms.TextBox();
        		this.label6 = new System.Windows.Forms.Label();
        		this.cbInverse = new System.Windows.Forms.CheckBox();
        		this.label5 = new System.Windows.Forms.Label();
        		this.trackBarFalldown = new System.Windows.Forms.TrackBar();
        		this.pictureBoxSpectrum = new System.Windows.Forms.PictureBox();
        		this.buttonLevelAuto = new System.Windows.Forms.Button();
        		this.labelNameFilter = new System.Windows.Forms.Label();
        		this.pictureBoxFilter = new System.Windows.Forms.PictureBox();
        		this.labelNameTrigger = new System.Windows.Forms.Label();
        		this.labelNameLevel = new System.Windows.Forms.Label();
        		this.pictureBoxTrigger = new System.Windows.Forms.PictureBox();
        		this.pictureBoxLevel = new System.Windows.Forms.PictureBox();
        		this.labelLength = new System.Windows.Forms.Label();
        		this.labelLengthText = new System.Windows.Forms.Label();
        		this.labelTopText = new System.Windows.Forms.Label();
        		this.labelBottomText = new System.Windows.Forms.Label();
        		this.labelRightText = new System.Windows.Forms.Label();
        		this.labelLeftText = new System.Windows.Forms.Label();
        		this.labelTop = new System.Windows.Forms.Label();
        		this.labelBottom = new System.Windows.Forms.Label();
        		this.labelRight = new System.Windows.Forms.Label();
        		this.labelLeft = new System.Windows.Forms.Label();
        		this.label20000 = new System.Windows.Forms.Label();
        		this.label15000 = new System.Windows.Forms.Label();
        		this.label200 = new System.Windows.Forms.Label();
        		this.label50 = new System.Windows.Forms.Label();
        		this.label10000 = new System.Windows.Forms.Label();
        		this.label5000 = new System.Windows.Forms.Label();
        		this.label2000 = new System.Windows.Forms.Label();
        		this.label500 = new System.Windows.Forms.Label();
        		this.label1000 = new System.Windows.Forms.Label();
        		this.label100 = new System.Windows.Forms.Label();
        		this.tabPageLinear = new System.Windows.Forms.TabPage();
        		this.buttonShowData = new System.Windows.Forms.Button();
        		this.buttonChangeLinearType = new System.Windows.Forms.Button();
        		this.buttonUseAlign = new System.Windows.Forms.Button();
        		this.buttonUseMinMax = new System.Windows.Forms.Button();
        		this.labelLinearBottom = new System.Windows.Forms.Label();
        		this.labelLinearTop = new System.Windows.Forms.Label();
        		this.pictureBoxLinear = new System.Windows.Forms.PictureBox();
        		this.tabPageSine = new System.Windows.Forms.TabPage();
        		this.pictureBoxSine = new System.Windows.Forms.PictureBox();
        		this.labelAmplitude = new System.Windows.Forms.Label();
        		this.labelOffset = new System.Windows.Forms.Label();
        		this.tbPhase = new System.Windows.Forms.TextBox();
        		this.labelPhase = new System.Windows.Forms.Label();
        		this.tbOffset = new System.Windows.Forms.TextBox();
        		this.labelPeriod = new System.Windows.Forms.Label();
        		this.tbAmplitude = new System.Windows.Forms.TextBox();
        		this.tbPeriod = new System.Windows.Forms.TextBox();
        		this.tabPageMidi = new System.Windows.Forms.TabPage();
        		this.labelParam12 = new System.Windows.Forms.Label();
        		this.labelParam10 = new System.Windows.Forms.Label();
        		this.labelParam8 = new System.Windows.Forms.Label();
        		this.labelParam6 = new System.Windows.Forms.Label();
        		this.labelParam4 = new System.Windows.Forms.Label();
        		this.labelParam2 = new System.Windows.Forms.Label();
        		this.labelParam11 = new System.Windows.Forms.Label();
        		this.labelParam9 = new System.Windows.Forms.Label();
        		this.labelParam7 = new System.Windows.Forms.Label();
        		this.labelParam5 = new System.Windows.Forms.Label();
        		this.labelParam3 = new System.Windows.Forms.Label();
        		this.labelParam1 = new System.Windows.Forms.Label();
        		this.textBoxMax12 = new System.Windows.Forms.TextBox();
        		this.textBoxMax11 = new System.Windows.Forms.TextBox();
        		this.textBoxMax10 = new System.Windows.Forms.TextBox();
        		this.textBoxMax9 = new System.Windows.Forms.TextBox();
        		this.textBoxMax8 = new System.Windows.Forms.TextBox();
        		this.textBoxMax7 = new System.Windows.Forms.TextBox();
        		this.textBoxMax6 = new System.Windows.Forms.TextBox();
        		this.textBoxMax5 = new System.Windows.Forms.TextBox();
        		this.textBoxMax4 = new System.Windows.Forms.TextBox();
        		this.textBoxMax3 = new System.Windows.Forms.TextBox();
        		this.textBoxMax2 = new System.Windows.Forms.TextBox();
        		this.textBoxMax1 = new System.Windows.Forms.TextBox();
        		this.textBoxMin12 = new System.Windows.Forms.TextBox();
        		this.textBoxMin11 = new System.Windows.Forms.TextBox();
        		this.textBoxMin10 = new System.Windows.Forms.TextBox();
        		this.textBoxMin9 = new System.Windows.Forms.TextBox();
        		this.textBoxMin8 = new System.Windows.Forms.TextBox();
        		this.textBoxMin7 = new System.Windows.Forms.TextBox();
        		this.textBoxMin6 = new System.Windows.Forms.TextBox();
        		this.textBoxMin5 = new System.Windows.Forms.TextBox();
        		this.textBoxMin4 = new System.Windows.Forms.TextBox();
        		this.textBoxMin3 = new System.Windows.Forms.TextBox();
        		this.textBoxMin2 = new System.Windows.Forms.TextBox();
        		this.textBoxMin1 = new System.Windows.Forms.TextBox();
        		this.buttonMidiSet12 = new System.Windows.Forms.Button();
        		this.label28 = new System.Windows.Forms.Label();
        		this.labelMidiValue12 = new System.Windows.Forms.Label();
        		this.labelMidiPercent12 = new System.Windows.Forms.Label();
        		this.tbMidi12 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet11 = new System.Windows.Forms.Button();
        		this.label31 = new System.Windows.Forms.Label();
        		this.labelMidiValue11 = new System.Windows.Forms.Label();
        		this.labelMidiPercent11 = new System.Windows.Forms.Label();
        		this.tbMidi11 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet10 = new System.Windows.Forms.Button();
        		this.label34 = new System.Windows.Forms.Label();
        		this.labelMidiValue10 = new System.Windows.Forms.Label();
        		this.labelMidiPercent10 = new System.Windows.Forms.Label();
        		this.tbMidi10 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet09 = new System.Windows.Forms.Button();
        		this.label37 = new System.Windows.Forms.Label();
        		this.labelMidiValue09 = new System.Windows.Forms.Label();
        		this.labelMidiPercent09 = new System.Windows.Forms.Label();
        		this.tbMidi09 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet08 = new System.Windows.Forms.Button();
        		this.label16 = new System.Windows.Forms.Label();
        		this.labelMidiValue08 = new System.Windows.Forms.Label();
        		this.labelMidiPercent08 = new System.Windows.Forms.Label();
        		this.tbMidi08 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet07 = new System.Windows.Forms.Button();
        		this.label19 = new System.Windows.Forms.Label();
        		this.labelMidiValue07 = new System.Windows.Forms.Label();
        		this.labelMidiPercent07 = new System.Windows.Forms.Label();
        		this.tbMidi07 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet06 = new System.Windows.Forms.Button();
        		this.label22 = new System.Windows.Forms.Label();
        		this.labelMidiValue06 = new System.Windows.Forms.Label();
        		this.labelMidiPercent06 = new System.Windows.Forms.Label();
        		this.tbMidi06 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet05 = new System.Windows.Forms.Button();
        		this.label25 = new System.Windows.Forms.Label();
        		this.labelMidiValue05 = new System.Windows.Forms.Label();
        		this.labelMidiPercent05 = new System.Windows.Forms.Label();
        		this.tbMidi05 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet04 = new System.Windows.Forms.Button();
        		this.label10 = new System.Windows.Forms.Label();
        		this.labelMidiValue04 = new System.Windows.Forms.Label();
        		this.labelMidiPercent04 = new System.Windows.Forms.Label();
        		this.tbMidi04 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet03 = new System.Windows.Forms.Button();
        		this.label13 = new System.Windows.Forms.Label();
        		this.labelMidiValue03 = new System.Windows.Forms.Label();
        		this.labelMidiPercent03 = new System.Windows.Forms.Label();
        		this.tbMidi03 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet02 = new System.Windows.Forms.Button();
        		this.label4 = new System.Windows.Forms.Label();
        		this.labelMidiValue02 = new System.Windows.Forms.Label();
        		this.labelMidiPercent02 = new System.Windows.Forms.Label();
        		this.tbMidi02 = new System.Windows.Forms.TrackBar();
        		this.buttonMidiSet01 = new System.Windows.Forms.Button();
        		this.label3 = new System.Windows.Forms.Label();
        		this.labelMidiValue01 = new System.Windows.Forms.Label();
        		this.labelMidiPercent01 = new System.Windows.Forms.Label();
        		this.tbMidi01 = new System.Windows.Forms.TrackBar();
        		this.tabPageTextures = new System.Windows.Forms.TabPage();
        		this.buttonTextureAdd = new System.Windows.Forms.Button();
        		this.listViewTextures = new System.Windows.Forms.ListView();
        		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        		this.checkBoxSynced = new System.Windows.Forms.CheckBox();
        		this.buttonMute = new System.Windows.Forms.Button();
        		this.buttonFaster = new System.Windows.Forms.Button();
        		this.cbRecord = new System.Windows.Forms.CheckBox();
        		this.buttonToStart = new System.Windows.Forms.Button();
        		this.buttonPlay = new System.Windows.Forms.Button();
        		this.buttonSlower = new System.Windows.Forms.Button();
        		this.listBoxFunctions = new System.Windows.Forms.ListBox();
        		this.listBoxTemplates = new System.Windows.Forms.ListBox();
        		this.label7 = new System.Windows.Forms.Label();
        		this.demoPanel = new System.Windows.Forms.Panel();
        		this.pictureBox1 = new System.Windows.Forms.PictureBox();
        		this.tabControl2 = new System.Windows.Forms.TabControl();
        		this.tabPage1 = new System.Windows.Forms.TabPage();
        		this.tabPage2 = new System.Windows.Forms.TabPage();
        		this.contextMenuStripPart.SuspendLayout();
        		this.menuStrip1.SuspendLayout();
        		this.statusStrip1.SuspendLayout();
        		this.contextMenuStripFunction.SuspendLayout();
        		this.contextMenuStripParameter.SuspendLayout();
        		this.tabControl1.SuspendLayout();
        		this.tabPageSound.SuspendLayout();
        		((System.ComponentModel.ISupportInitialize)(this.trackBarFalldown)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpectrum)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxFilter)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxTrigger)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxLevel)).BeginInit();
        		this.tabPageLinear.SuspendLayout();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxLinear)).BeginInit();
        		this.tabPageSine.SuspendLayout();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxSine)).BeginInit();
        		this.tabPageMidi.SuspendLayout();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi12)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi11)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi10)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi09)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi08)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi07)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi06)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi05)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi04)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi03)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi02)).BeginInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi01)).BeginInit();
        		this.tabPageTextures.SuspendLayout();
        		this.demoPanel.SuspendLayout();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        		this.tabControl2.SuspendLayout();
        		this.tabPage1.SuspendLayout();
        		this.tabPage2.SuspendLayout();
        		this.SuspendLayout();
        		// 
        		// contextMenuStripPart
        		// 
        		this.contextMenuStripPart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        						this.cutToolStripMenuItem1,
        						this.copyToolStripMenuItem1,
        						this.toolStripMenuPaste,
        						this.toolStripSeparator7,
        						this.toolStripLooping,
        						this.enabledToolStripMenuItem,
        						this.renameToolStripMenuItem,
        						this.colorToolStripMenuItem1,
        						this.speedToolStripMenuItem1,
        						this.toolStripSeparator11,
        						this.mergeSelectedPartsToolStripMenuItem,
        						this.toolStripSeparator8,
        						this.snapStartLengthToolStripMenuItem1,
        						this.snapStartToolStripMenuItem2,
        						this.snapLengthToolStripMenuItem1,
        						this.fitInGapToolStripMenuItem1,
        						this.toolStripSeparator10,
        						this.partFoldUnfoldToolStripMenuItem,
        						this.addToTemplateLibraryToolStripMenuItem});
        		this.contextMenuStripPart.Name = "contextMenuStrip1";
        		this.contextMenuStripPart.Size = new System.Drawing.Size(209, 358);
        		// 
        		// cutToolStripMenuItem1
        		// 
        		this.cutToolStripMenuItem1.Name = "cutToolStripMenuItem1";
        		this.cutToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
        		this.cutToolStripMenuItem1.Text = "Cut";
        		this.cutToolStripMenuItem1.Click += new System.EventHandler(this.cutToolStripMenuItem1_Click);
        		// 
        		// copyToolStripMenuItem1
        		// 
        		this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
        		this.copyToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
        		this.copyToolStripMenuItem1.Text = "Copy";
        		this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
        		// 
        		// toolStripMenuPaste
        		// 
        		this.toolStripMenuPaste.Name = "toolStripMenuPaste";
        		this.toolStripMenuPaste.Size = new System.Drawing.Size(208, 22);
        		this.toolStripMenuPaste.Text = "Paste";
        		this.toolStripMenuPaste.Click += new System.EventHandler(this.toolStripMenuPaste_Click);
        		// 
        		// toolStripSeparator7
        		// 
        		this.toolStripSeparator7.Name = "toolStripSeparator7";
        		this.toolStripSeparator7.Size = new System.Drawing.Size(205, 6);
        		// 
        		// toolStripLooping
        		// 
        		this.toolStripLooping.Name = "toolStripLooping";
        		this.toolStripLooping.Size = new System.Drawing.Size(208, 22);
        		this.toolStripLooping.Text = "Looping";
        		this.toolStripLooping.Click += new System.EventHandler(this.toolStripLooping_Click);
        		// 
        		// enabledToolStripMenuItem
        		// 
        		this.enabledToolStripMenuItem.Name = "enabledToolStripMenuItem";
        		this.enabledToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        		this.enabledToolStripMenuItem.Text = "Enabled";
        		this.enabledToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemEnabled_Click);
        		// 
        		// renameToolStripMenuItem
        		// 
        		this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
        		this.renameToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        		this.renameToolStripMenuItem.Text = "Rename";
        		this.renameToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemRename_Click);
        		// 
        		// colorToolStripMenuItem1
        		// 
        		this.colorToolStripMenuItem1.Name = "colorToolStripMenuItem1";
        		this.colorToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
        		this.colorToolStripMenuItem1.Text = "Color";
        		this.colorToolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItemColor_Click);
        		// 
        		// speedToolStripMenuItem1
        		// 
        		this.speedToolStripMenuItem1.Name = "speedToolStripMenuItem1";
        		this.speedToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
        		this.speedToolStripMenuItem1.Text = "Speed";
        		this.speedToolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItemSpeed_Click);
        		// 
        		// toolStripSeparator11
        		// 
        		this.toolStripSeparator11.Name = "toolStripSeparator11";
        		this.toolStripSeparator11.Size = new System.Drawing.Size(205, 6);
        		// 
        		// mergeSelectedPartsToolStripMenuItem
        		// 
        		this.mergeSelectedPartsToolStripMenuItem.Name = "mergeSelectedPartsToolStripMenuItem";
        		this.mergeSelectedPartsToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        		this.mergeSelectedPartsToolStripMenuItem.Text = "Merge selected parts";
        		this.mergeSelectedPartsToolStripMenuItem.Click += new System.EventHandler(this.mergeSelectedPartsToolStripMenuItem_Click);
        		// 
        		// toolStripSeparator8
        		// 
        		this.toolStripSeparator8.Name = "toolStripSeparator8";
        		this.toolStripSeparator8.Size = new System.Drawing.Size(205, 6);
        		// 
        		// snapStartLengthToolStripMenuItem1
        		// 
        		this.snapStartLengthToolStripMenuItem1.Name = "snapStartLengthToolStripMenuItem1";
        		this.snapStartLengthToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
        		this.snapStartLengthToolStripMenuItem1.Text = "Snap start+length";
        		this.snapStartLengthToolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItemSnapStartlength_Click);
        		// 
        		// snapStartToolStripMenuItem2
        		// 
        		this.snapStartToolStripMenuItem2.Name = "snapStartToolStripMenuItem2";
        		this.snapStartToolStripMenuItem2.Size = new System.Drawing.Size(208, 22);
        		this.snapStartToolStripMenuItem2.Text = "Snap start";
        		this.snapStartToolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItemSnapStart_Click);
        		// 
        		// snapLengthToolStripMenuItem1
        		// 
        		this.snapLengthToolStripMenuItem1.Name = "snapLengthToolStripMenuItem1";
        		this.snapLengthToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
        		this.snapLengthToolStripMenuItem1.Text = "Snap length";
        		this.snapLengthToolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItemSnapLength_Click);
        		// 
        		// fitInGapToolStripMenuItem1
        		// 
        		this.fitInGapToolStripMenuItem1.Name = "fitInGapToolStripMenuItem1";
        		this.fitInGapToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
        		this.fitInGapToolStripMenuItem1.Text = "Fit in gap";
        		this.fitInGapToolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItemFitInGap_Click);
        		// 
        		// toolStripSeparator10
        		// 
        		this.toolStripSeparator10.Name = "toolStripSeparator10";
        		this.toolStripSeparator10.Size = new System.Drawing.Size(205, 6);
        		// 
        		// partFoldUnfoldToolStripMenuItem
        		// 
        		this.partFoldUnfoldToolStripMenuItem.Name = "partFoldUnfoldToolStripMenuItem";
        		this.partFoldUnfoldToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        		this.partFoldUnfoldToolStripMenuItem.Text = "Toggle fold";
        		this.partFoldUnfoldToolStripMenuItem.Click += new System.EventHandler(this.partFoldUnfoldToolStripMenuItem_Click);
        		// 
        		// addToTemplateLibraryToolStripMenuItem
        		// 
        		this.addToTemplateLibraryToolStripMenuItem.Name = "addToTemplateLibraryToolStripMenuItem";
        		this.addToTemplateLibraryToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        		this.addToTemplateLibraryToolStripMenuItem.Text = "Add to template library";
        		this.addToTemplateLibraryToolStripMenuItem.Click += new System.EventHandler(this.addToTemplateLibraryToolStripMenuItem_Click);
        		// 
        		// menuStrip1
        		// 
        		this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        						this.fileToolStripMenuItem,
        						this.editToolStripMenuItem,
        						this.debugToolStripMenuItem});
        		this.menuStrip1.Location = new System.Drawing.Point(0, 0);
        		this.menuStrip1.Name = "menuStrip1";
        		this.menuStrip1.Size = new System.Drawing.Size(1284, 24);
        		this.menuStrip1.TabIndex = 1;
        		this.menuStrip1.Text = "menuStrip1";
        		// 
        		// fileToolStripMenuItem
        		// 
        		this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        						this.toolStripMenuItemNew,
        						this.toolStripMenuItemOpen,
        						this.toolStripMenuItemSave,
        						this.toolStripMenuItemSaveAs,
        						this.toolStripSeparator2,
        						this.toolStripMusic,
        						this.setTicksToolStripMenuItem,
        						this.toolStripMenuItemImportFunctions,
        						this.toolStripMenuItemSuperStylor,
        						this.toolStripSeparator9,
        						this.toolStripGenerateRelease,
        						this.toolStripSeparator3,
        						this.toolStripMenuItemQuit});
        		this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
        		this.fileToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
        		this.fileToolStripMenuItem.Text = "File";
        		// 
        		// toolStripMenuItemNew
        		// 
        		this.toolStripMenuItemNew.Name = "toolStripMenuItemNew";
        		this.toolStripMenuItemNew.Size = new System.Drawing.Size(185, 22);
        		this.toolStripMenuItemNew.Text = "New";
        		this.toolStripMenuItemNew.Click += new System.EventHandler(this.toolStripMenuItemNew_Click);
        		// 
        		// toolStripMenuItemOpen
        		// 
        		this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
        		this.toolStripMenuItemOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
        		this.toolStripMenuItemOpen.Size = new System.Drawing.Size(185, 22);
        		this.toolStripMenuItemOpen.Text = "Open...";
        		this.toolStripMenuItemOpen.Click += new System.EventHandler(this.toolStripMenuItemOpen_Click);
        		// 
        		// toolStripMenuItemSave
        		// 
        		this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
        		this.toolStripMenuItemSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
        		this.toolStripMenuItemSave.Size = new System.Drawing.Size(185, 22);
        		this.toolStripMenuItemSave.Text = "Save";
        		this.toolStripMenuItemSave.Click += new System.EventHandler(this.toolStripMenuItemSave_Click);
        		// 
        		// toolStripMenuItemSaveAs
        		// 
        		this.toolStripMenuItemSaveAs.Name = "toolStripMenuItemSaveAs";
        		this.toolStripMenuItemSaveAs.ShortcutKeyDisplayString = "";
        		this.toolStripMenuItemSaveAs.Size = new System.Drawing.Size(185, 22);
        		this.toolStripMenuItemSaveAs.Text = "Save As...";
        		this.toolStripMenuItemSaveAs.Click += new System.EventHandler(this.toolStripMenuItemSaveAs_Click);
        		// 
        		// toolStripSeparator2
        		// 
        		this.toolStripSeparator2.Name = "toolStripSeparator2";
        		this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
        		// 
        		// toolStripMusic
        		// 
        		this.toolStripMusic.Name = "toolStripMusic";
        		this.toolStripMusic.Size = new System.Drawing.Size(185, 22);
        		this.toolStripMusic.Text = "Select music...";
        		this.toolStripMusic.Click += new System.EventHandler(this.toolStripMusic_Click);
        		// 
        		// setTicksToolStripMenuItem
        		// 
        		this.setTicksToolStripMenuItem.Name = "setTicksToolStripMenuItem";
        		this.setTicksToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        		this.setTicksToolStripMenuItem.Text = "Set ticks...";
        		this.setTicksToolStripMenuItem.Click += new System.EventHandler(this.setTicksToolStripMenuItem_Click);
        		// 
        		// toolStripMenuItemImportFunctions
        		// 
        		this.toolStripMenuItemImportFunctions.Name = "toolStripMenuItemImportFunctions";
        		this.toolStripMenuItemImportFunctions.Size = new System.Drawing.Size(185, 22);
        		this.toolStripMenuItemImportFunctions.Text = "Import functions...";
        		this.toolStripMenuItemImportFunctions.Click += new System.EventHandler(this.toolStripMenuItemImportFunctions_Click);
        		// 
        		// toolStripMenuItemSuperStylor
        		// 
        		this.toolStripMenuItemSuperStylor.Name = "toolStripMenuItemSuperStylor";
        		this.toolStripMenuItemSuperStylor.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift) 
        						| System.Windows.Forms.Keys.Control) 
        						| System.Windows.Forms.Keys.Alt)));
        		this.toolStripMenuItemSuperStylor.ShowShortcutKeys = false;
        		this.toolStripMenuItemSuperStylor.Size = new System.Drawing.Size(185, 22);
        		this.toolStripMenuItemSuperStylor.Text = "SuperStyl0r";
        		this.toolStripMenuItemSuperStylor.Click += new System.EventHandler(this.toolStripMenuItemSuperStylor_Click);
        		// 
        		// toolStripSeparator9
        		// 
        		this.toolStripSeparator9.Name = "toolStripSeparator9";
        		this.toolStripSeparator9.Size = new System.Drawing.Size(182, 6);
        		// 
        		// toolStripGenerateRelease
        		// 
        		this.toolStripGenerateRelease.Name = "toolStripGenerateRelease";
        		this.toolStripGenerateRelease.Size = new System.Drawing.Size(185, 22);
        		this.toolStripGenerateRelease.Text = "Generate release";
        		this.toolStripGenerateRelease.Click += new System.EventHandler(this.toolStripGenerateRelease_Click);
        		// 
        		// toolStripSeparator3
        		// 
        		this.toolStripSeparator3.Name = "toolStripSeparator3";
        		this.toolStripSeparator3.Size = new System.Drawing.Size(182, 6);
        		// 
        		// toolStripMenuItemQuit
        		// 
        		this.toolStripMenuItemQuit.Name = "toolStripMenuItemQuit";
        		this.toolStripMenuItemQuit.Size = new System.Drawing.Size(185, 22);
        		this.toolStripMenuItemQuit.Text = "Quit";
        		this.toolStripMenuItemQuit.Click += new System.EventHandler(this.toolStripMenuItemQuit_Click);
        		// 
        		// editToolStripMenuItem
        		// 
        		this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        						this.toolStripMenuItemSelectAll,
        						this.toolStripMenuItemSelectNone,
        						this.toolStripSeparator1,
        						this.toolStripMenuItemCreatePart,
        						this.toolStripSeparator4,
        						this.toolStripMenuItemCut,
        						this.toolStripMenuItemCopy,
        						this.toolStripMenuItemPaste,
        						this.toolStripSeparator5,
        						this.toolStripMenuItemEnabled,
        						this.toolStripMenuItemRename,
        						this.toolStripMenuItemColor,
        						this.toolStripMenuItemSpeed,
        						this.toolStripSeparator6,
        						this.toolStripMenuItemSnapStartlength,
        						this.toolStripMenuItemSnapStart,
        						this.toolStripMenuItemSnapLength,
        						this.toolStripMenuItemFitInGap});
        		this.editToolStripMenuItem.Name = "editToolStripMenuItem";
        		this.editToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
        		this.editToolStripMenuItem.Text = "Edit";
        		// 
        		// toolStripMenuItemSelectAll
        		// 
        		this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
        		this.toolStripMenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
        		this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemSelectAll.Text = "Select all";
        		this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.toolStripMenuItemSelectAll_Click);
        		// 
        		// toolStripMenuItemSelectNone
        		// 
        		this.toolStripMenuItemSelectNone.Name = "toolStripMenuItemSelectNone";
        		this.toolStripMenuItemSelectNone.ShortcutKeyDisplayString = "Shift+N";
        		this.toolStripMenuItemSelectNone.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemSelectNone.Text = "Select none";
        		this.toolStripMenuItemSelectNone.Click += new System.EventHandler(this.toolStripMenuItemSelectNone_Click);
        		// 
        		// toolStripSeparator1
        		// 
        		this.toolStripSeparator1.Name = "toolStripSeparator1";
        		this.toolStripSeparator1.Size = new System.Drawing.Size(196, 6);
        		// 
        		// toolStripMenuItemCreatePart
        		// 
        		this.toolStripMenuItemCreatePart.Name = "toolStripMenuItemCreatePart";
        		this.toolStripMenuItemCreatePart.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
        		this.toolStripMenuItemCreatePart.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemCreatePart.Text = "Create part";
        		this.toolStripMenuItemCreatePart.Click += new System.EventHandler(this.toolStripMenuItemCreatePart_Click);
        		// 
        		// toolStripSeparator4
        		// 
        		this.toolStripSeparator4.Name = "toolStripSeparator4";
        		this.toolStripSeparator4.Size = new System.Drawing.Size(196, 6);
        		// 
        		// toolStripMenuItemCut
        		// 
        		this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
        		this.toolStripMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
        		this.toolStripMenuItemCut.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemCut.Text = "Cut";
        		this.toolStripMenuItemCut.Click += new System.EventHandler(this.toolStripMenuItemCut_Click);
        		// 
        		// toolStripMenuItemCopy
        		// 
        		this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
        		this.toolStripMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
        		this.toolStripMenuItemCopy.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemCopy.Text = "Copy";
        		this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
        		// 
        		// toolStripMenuItemPaste
        		// 
        		this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
        		this.toolStripMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
        		this.toolStripMenuItemPaste.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemPaste.Text = "Paste";
        		this.toolStripMenuItemPaste.Click += new System.EventHandler(this.toolStripMenuItemPaste_Click);
        		// 
        		// toolStripSeparator5
        		// 
        		this.toolStripSeparator5.Name = "toolStripSeparator5";
        		this.toolStripSeparator5.Size = new System.Drawing.Size(196, 6);
        		// 
        		// toolStripMenuItemEnabled
        		// 
        		this.toolStripMenuItemEnabled.Name = "toolStripMenuItemEnabled";
        		this.toolStripMenuItemEnabled.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemEnabled.Text = "Toggle enabled";
        		this.toolStripMenuItemEnabled.Click += new System.EventHandler(this.toolStripMenuItemEnabled_Click);
        		// 
        		// toolStripMenuItemRename
        		// 
        		this.toolStripMenuItemRename.Name = "toolStripMenuItemRename";
        		this.toolStripMenuItemRename.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemRename.Text = "Rename";
        		this.toolStripMenuItemRename.Click += new System.EventHandler(this.toolStripMenuItemRename_Click);
        		// 
        		// toolStripMenuItemColor
        		// 
        		this.toolStripMenuItemColor.Name = "toolStripMenuItemColor";
        		this.toolStripMenuItemColor.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemColor.Text = "Color";
        		this.toolStripMenuItemColor.Click += new System.EventHandler(this.toolStripMenuItemColor_Click);
        		// 
        		// toolStripMenuItemSpeed
        		// 
        		this.toolStripMenuItemSpeed.Name = "toolStripMenuItemSpeed";
        		this.toolStripMenuItemSpeed.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemSpeed.Text = "Speed";
        		this.toolStripMenuItemSpeed.Click += new System.EventHandler(this.toolStripMenuItemSpeed_Click);
        		// 
        		// toolStripSeparator6
        		// 
        		this.toolStripSeparator6.Name = "toolStripSeparator6";
        		this.toolStripSeparator6.Size = new System.Drawing.Size(196, 6);
        		// 
        		// toolStripMenuItemSnapStartlength
        		// 
        		this.toolStripMenuItemSnapStartlength.Name = "toolStripMenuItemSnapStartlength";
        		this.toolStripMenuItemSnapStartlength.ShortcutKeyDisplayString = "B";
        		this.toolStripMenuItemSnapStartlength.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemSnapStartlength.Text = "Snap start+length";
        		this.toolStripMenuItemSnapStartlength.Click += new System.EventHandler(this.toolStripMenuItemSnapStartlength_Click);
        		// 
        		// toolStripMenuItemSnapStart
        		// 
        		this.toolStripMenuItemSnapStart.Name = "toolStripMenuItemSnapStart";
        		this.toolStripMenuItemSnapStart.ShortcutKeyDisplayString = "S";
        		this.toolStripMenuItemSnapStart.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemSnapStart.Text = "Snap start";
        		this.toolStripMenuItemSnapStart.Click += new System.EventHandler(this.toolStripMenuItemSnapStart_Click);
        		// 
        		// toolStripMenuItemSnapLength
        		// 
        		this.toolStripMenuItemSnapLength.Name = "toolStripMenuItemSnapLength";
        		this.toolStripMenuItemSnapLength.ShortcutKeyDisplayString = "L";
        		this.toolStripMenuItemSnapLength.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemSnapLength.Text = "Snap length";
        		this.toolStripMenuItemSnapLength.Click += new System.EventHandler(this.toolStripMenuItemSnapLength_Click);
        		// 
        		// toolStripMenuItemFitInGap
        		// 
        		this.toolStripMenuItemFitInGap.Name = "toolStripMenuItemFitInGap";
        		this.toolStripMenuItemFitInGap.ShortcutKeyDisplayString = "F";
        		this.toolStripMenuItemFitInGap.Size = new System.Drawing.Size(199, 22);
        		this.toolStripMenuItemFitInGap.Text = "Fit in gap";
        		this.toolStripMenuItemFitInGap.Click += new System.EventHandler(this.toolStripMenuItemFitInGap_Click);
        		// 
        		// debugToolStripMenuItem
        		// 
        		this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        						this.showhideLogToolStripMenuItem,
        						this.makeLogActiveToolStripMenuItem,
        						this.dumpPartsToolStripMenuItem,
        						this.callInitPartsToolStripMenuItem,
        						this.reloadHLSLEffectsToolStripMenuItem,
        						this.reload3DSScenesToolStripMenuItem,
        						this.reloadTexturesToolStripMenuItem,
        						this.hideUnboundParametersToolStripMenuItem});
        		this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
        		this.debugToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
        		this.debugToolStripMenuItem.Text = "Debug";
        		// 
        		// showhideLogToolStripMenuItem
        		// 
        		this.showhideLogToolStripMenuItem.Name = "showhideLogToolStripMenuItem";
        		this.showhideLogToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
        		this.showhideLogToolStripMenuItem.Text = "Show/hide log";
        		this.showhideLogToolStripMenuItem.Click += new System.EventHandler(this.showhideLogToolStripMenuItem_Click);
        		// 
        		// makeLogActiveToolStripMenuItem
        		// 
        		this.makeLogActiveToolStripMenuItem.Checked = true;
        		this.makeLogActiveToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
        		this.makeLogActiveToolStripMenuItem.Name = "makeLogActiveToolStripMenuItem";
        		this.makeLogActiveToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
        		this.makeLogActiveToolStripMenuItem.Text = "Toggle log moveable";
        		this.makeLogActiveToolStripMenuItem.Click += new System.EventHandler(this.makeLogActiveToolStripMenuItem_Click);
        		// 
        		// dumpPartsToolStripMenuItem
        		// 
        		this.dumpPartsToolStripMenuItem.Name = "dumpPartsToolStripMenuItem";
        		this.dumpPartsToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
        		this.dumpPartsToolStripMenuItem.Text = "Dump parts";
        		this.dumpPartsToolStripMenuItem.Click += new System.EventHandler(this.dumpPartsToolStripMenuItem_Click);
        		// 
        		// callInitPartsToolStripMenuItem
        		// 
        		this.callInitPartsToolStripMenuItem.Name = "callInitPartsToolStripMenuItem";
        		this.callInitPartsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F9;
        		this.callInitPartsToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
        		this.callInitPartsToolStripMenuItem.Text = "Call init parts";
        		this.callInitPartsToolStripMenuItem.Click += new System.EventHandler(this.callInitPartsToolStripMenuItem_Click);
        		// 
        		// reloadHLSLEffectsToolStripMenuItem
        		// 
        		this.reloadHLSLEffectsToolStripMenuItem.Name = "reloadHLSLEffectsToolStripMenuItem";
        		this.reloadHLSLEffectsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
        		this.reloadHLSLEffectsToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
        		this.reloadHLSLEffectsToolStripMenuItem.Text = "Reload HLSL effects";
        		this.reloadHLSLEffectsToolStripMenuItem.Click += new System.EventHandler(this.reloadHLSLEffectsToolStripMenuItem_Click);
        		// 
        		// reload3DSScenesToolStripMenuItem
        		// 
        		this.reload3DSScenesToolStripMenuItem.Name = "reload3DSScenesToolStripMenuItem";
        		this.reload3DSScenesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F11;
        		this.reload3DSScenesToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
        		this.reload3DSScenesToolStripMenuItem.Text = "Reload 3DS scenes";
        		this.reload3DSScenesToolStripMenuItem.Click += new System.EventHandler(this.reload3DSScenesToolStripMenuItem_Click);
        		// 
        		// reloadTexturesToolStripMenuItem
        		// 
        		this.reloadTexturesToolStripMenuItem.Name = "reloadTexturesToolStripMenuItem";
        		this.reloadTexturesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
        		this.reloadTexturesToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
        		this.reloadTexturesToolStripMenuItem.Text = "Reload textures";
        		this.reloadTexturesToolStripMenuItem.Click += new System.EventHandler(this.reloadTexturesToolStripMenuItem_Click);
        		// 
        		// hideUnboundParametersToolStripMenuItem
        		// 
        		this.hideUnboundParametersToolStripMenuItem.Name = "hideUnboundParametersToolStripMenuItem";
        		this.hideUnboundParametersToolStripMenuItem.ShortcutKeyDisplayString = "Space";
        		this.hideUnboundParametersToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
        		this.hideUnboundParametersToolStripMenuItem.Text = "Hide unbound parameters";
        		this.hideUnboundParametersToolStripMenuItem.Click += new System.EventHandler(this.hideUnboundParametersToolStripMenuItem_Click);
        		// 
        		// hScrollBar1
        		// 
        		this.hScrollBar1.Cursor = System.Windows.Forms.Cursors.NoMoveHoriz;
        		this.hScrollBar1.Location = new System.Drawing.Point(0, 945);
        		this.hScrollBar1.Maximum = 10000;
        		this.hScrollBar1.Name = "hScrollBar1";
        		this.hScrollBar1.Size = new System.Drawing.Size(1005, 10);
        		this.hScrollBar1.TabIndex = 4;
        		this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
        		// 
        		// vScrollBar1
        		// 
        		this.vScrollBar1.Cursor = System.Windows.Forms.Cursors.NoMoveVert;
        		this.vScrollBar1.LargeChange = 50;
        		this.vScrollBar1.Location = new System.Drawing.Point(1262, 484);
        		this.vScrollBar1.Maximum = 10000;
        		this.vScrollBar1.Name = "vScrollBar1";
        		this.vScrollBar1.Size = new System.Drawing.Size(10, 374);
        		this.vScrollBar1.TabIndex = 5;
        		this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
        		// 
        		// hScrollBar2
        		// 
        		this.hScrollBar2.Cursor = System.Windows.Forms.Cursors.SizeWE;
        		this.hScrollBar2.LargeChange = 2;
        		this.hScrollBar2.Location = new System.Drawing.Point(1006, 945);
        		this.hScrollBar2.Maximum = 20;
        		this.hScrollBar2.Name = "hScrollBar2";
        		this.hScrollBar2.Size = new System.Drawing.Size(253, 10);
        		this.hScrollBar2.TabIndex = 6;
        		this.hScrollBar2.Value = 13;
        		this.hScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar2_Scroll);
        		// 
        		// vScrollBar2
        		// 
        		this.vScrollBar2.Cursor = System.Windows.Forms.Cursors.SizeNS;
        		this.vScrollBar2.LargeChange = 20;
        		this.vScrollBar2.Location = new System.Drawing.Point(1262, 859);
        		this.vScrollBar2.Name = "vScrollBar2";
        		this.vScrollBar2.Size = new System.Drawing.Size(10, 96);
        		this.vScrollBar2.TabIndex = 8;
        		this.vScrollBar2.Value = 9;
        		this.vScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar2_Scroll);
        		// 
        		// timerSuperStylor
        		// 
        		this.timerSuperStylor.Enabled = true;
        		this.timerSuperStylor.Interval = 50;
        		this.timerSuperStylor.Tick += new System.EventHandler(this.timerSuperStylor_Tick);
        		// 
        		// timerToolTip
        		// 
        		this.timerToolTip.Tick += new System.EventHandler(this.timerToolTip_Tick);
        		// 
        		// statusStrip1
        		// 
        		this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        						this.toolStripStatusLabel1});
        		this.statusStrip1.Location = new System.Drawing.Point(0, 971);
        		this.statusStrip1.Name = "statusStrip1";
        		this.statusStrip1.Size = new System.Drawing.Size(1284, 22);
        		this.statusStrip1.TabIndex = 9;
        		this.statusStrip1.Text = "statusStrip1";
        		// 
        		// toolStripStatusLabel1
        		// 
        		this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
        		this.toolStripStatusLabel1.Size = new System.Drawing.Size(129, 17);
        		this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
        		// 
        		// timerDemo
        		// 
        		this.timerDemo.Enabled = true;
        		this.timerDemo.Interval = 20;
        		this.timerDemo.Tick += new System.EventHandler(this.timerDemo_Tick);
        		// 
        		// labelSpeed
        		// 
        		this.labelSpeed.AutoSize = true;
        		this.labelSpeed.Font = new System.Drawing.Font("Bitstream Vera Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelSpeed.Location = new System.Drawing.Point(729, 445);
        		this.labelSpeed.Name = "labelSpeed";
        		this.labelSpeed.Size = new System.Drawing.Size(53, 10);
        		this.labelSpeed.TabIndex = 18;
        		this.labelSpeed.Text = "Speed: 1x";
        		// 
        		// timerRender
        		// 
        		this.timerRender.Enabled = true;
        		this.timerRender.Interval = 20;
        		this.timerRender.Tick += new System.EventHandler(this.timerRender_Tick);
        		// 
        		// timerUpdateGUI
        		// 
        		this.timerUpdateGUI.Enabled = true;
        		this.timerUpdateGUI.Interval = 50;
        		this.timerUpdateGUI.Tick += new System.EventHandler(this.timerUpdateGUI_Tick);
        		// 
        		// labelTime
        		// 
        		this.labelTime.AutoSize = true;
        		this.labelTime.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelTime.Location = new System.Drawing.Point(685, 430);
        		this.labelTime.Name = "labelTime";
        		this.labelTime.Size = new System.Drawing.Size(50, 13);
        		this.labelTime.TabIndex = 20;
        		this.labelTime.Text = "0:00.00";
        		// 
        		// labelFPS
        		// 
        		this.labelFPS.AutoSize = true;
        		this.labelFPS.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelFPS.Location = new System.Drawing.Point(685, 442);
        		this.labelFPS.Name = "labelFPS";
        		this.labelFPS.RightToLeft = System.Windows.Forms.RightToLeft.No;
        		this.labelFPS.Size = new System.Drawing.Size(35, 13);
        		this.labelFPS.TabIndex = 21;
        		this.labelFPS.Text = "5000";
        		// 
        		// contextMenuStripFunction
        		// 
        		this.contextMenuStripFunction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        						this.fctDeleteToolStripMenuItem,
        						this.fctFoldUnfoldToolStripMenuItem1,
        						this.splitPartHereToolStripMenuItem});
        		this.contextMenuStripFunction.Name = "contextMenuStripFunction";
        		this.contextMenuStripFunction.Size = new System.Drawing.Size(162, 70);
        		// 
        		// fctDeleteToolStripMenuItem
        		// 
        		this.fctDeleteToolStripMenuItem.Name = "fctDeleteToolStripMenuItem";
        		this.fctDeleteToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
        		this.fctDeleteToolStripMenuItem.Text = "Delete";
        		this.fctDeleteToolStripMenuItem.Click += new System.EventHandler(this.fctDeleteToolStripMenuItem_Click);
        		// 
        		// fctFoldUnfoldToolStripMenuItem1
        		// 
        		this.fctFoldUnfoldToolStripMenuItem1.Name = "fctFoldUnfoldToolStripMenuItem1";
        		this.fctFoldUnfoldToolStripMenuItem1.Size = new System.Drawing.Size(161, 22);
        		this.fctFoldUnfoldToolStripMenuItem1.Text = "Toggle fold";
        		// 
        		// splitPartHereToolStripMenuItem
        		// 
        		this.splitPartHereToolStripMenuItem.Name = "splitPartHereToolStripMenuItem";
        		this.splitPartHereToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
        		this.splitPartHereToolStripMenuItem.Text = "Split part here";
        		this.splitPartHereToolStripMenuItem.Click += new System.EventHandler(this.splitPartHereToolStripMenuItem_Click);
        		// 
        		// contextMenuStripParameter
        		// 
        		this.contextMenuStripParameter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        						this.selectToolStripMenuItem,
        						this.parUnboundToolStripMenuItem,
        						this.toggleHiddenToolStripMenuItem,
        						this.setMinmaxToolStripMenuItem,
        						this.setSampleHoldTypeToolStripMenuItem,
        						this.resetLinearsplinePointsToolStripMenuItem,
        						this.useReferenceToolStripMenuItem,
        						this.undoReferenceToolStripMenuItem,
        						this.renameToolStripMenuItem1});
        		this.contextMenuStripParameter.Name = "contextMenuStripParameter";
        		this.contextMenuStripParameter.Size = new System.Drawing.Size(287, 202);
        		// 
        		// selectToolStripMenuItem
        		// 
        		this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
        		this.selectToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
        		this.selectToolStripMenuItem.Text = "Select";
        		this.selectToolStripMenuItem.Click += new System.EventHandler(this.selectToolStripMenuItem_Click);
        		// 
        		// parUnboundToolStripMenuItem
        		// 
        		this.parUnboundToolStripMenuItem.Name = "parUnboundToolStripMenuItem";
        		this.parUnboundToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
        		this.parUnboundToolStripMenuItem.Text = "Toggle bound";
        		this.parUnboundToolStripMenuItem.Click += new System.EventHandler(this.parUnboundToolStripMenuItem_Click);
        		// 
        		// toggleHiddenToolStripMenuItem
        		// 
        		this.toggleHiddenToolStripMenuItem.Name = "toggleHiddenToolStripMenuItem";
        		this.toggleHiddenToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
        		this.toggleHiddenToolStripMenuItem.Text = "Toggle hidden";
        		this.toggleHiddenToolStripMenuItem.Click += new System.EventHandler(this.toggleHiddenToolStripMenuItem_Click);
        		// 
        		// setMinmaxToolStripMenuItem
        		// 
        		this.setMinmaxToolStripMenuItem.Name = "setMinmaxToolStripMenuItem";
        		this.setMinmaxToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
        		this.setMinmaxToolStripMenuItem.Text = "Set min/max";
        		this.setMinmaxToolStripMenuItem.Click += new System.EventHandler(this.setMinmaxToolStripMenuItem_Click);
        		// 
        		// setSampleHoldTypeToolStripMenuItem
        		// 
        		this.setSampleHoldTypeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        						this.noneToolStripMenuItem,
        						this.sampleHoldToolStripMenuItem,
        						this.restartToolStripMenuItem});
        		this.setSampleHoldTypeToolStripMenuItem.Name = "setSampleHoldTypeToolStripMenuItem";
        		this.setSampleHoldTypeToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
        		this.setSampleHoldTypeToolStripMenuItem.Text = "Set Sample&Hold type";
        		// 
        		// noneToolStripMenuItem
        		// 
        		this.noneToolStripMenuItem.Name = "noneToolStripMenuItem";
        		this.noneToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
        		this.noneToolStripMenuItem.Text = "None";
        		this.noneToolStripMenuItem.Click += new System.EventHandler(this.noneToolStripMenuItem_Click);
        		// 
        		// sampleHoldToolStripMenuItem
        		// 
        		this.sampleHoldToolStripMenuItem.Name = "sampleHoldToolStripMenuItem";
        		this.sampleHoldToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
        		this.sampleHoldToolStripMenuItem.Text = "Sample&Hold";
        		this.sampleHoldToolStripMenuItem.Click += new System.EventHandler(this.sampleHoldToolStripMenuItem_Click);
        		// 
        		// restartToolStripMenuItem
        		// 
        		this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
        		this.restartToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
        		this.restartToolStripMenuItem.Text = "Restart";
        		this.restartToolStripMenuItem.Click += new System.EventHandler(this.restartToolStripMenuItem_Click);
        		// 
        		// resetLinearsplinePointsToolStripMenuItem
        		// 
        		this.resetLinearsplinePointsToolStripMenuItem.Name = "resetLinearsplinePointsToolStripMenuItem";
        		this.resetLinearsplinePointsToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
        		this.resetLinearsplinePointsToolStripMenuItem.Text = "Reset linear/spline points";
        		this.resetLinearsplinePointsToolStripMenuItem.Click += new System.EventHandler(this.resetLinearsplinePointsToolStripMenuItem_Click);
        		// 
        		// useReferenceToolStripMenuItem
        		// 
        		this.useReferenceToolStripMenuItem.Name = "useReferenceToolStripMenuItem";
        		this.useReferenceToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
        		this.useReferenceToolStripMenuItem.Text = "Set reference to selected parameter";
        		this.useReferenceToolStripMenuItem.Click += new System.EventHandler(this.useReferenceToolStripMenuItem_Click);
        		// 
        		// undoReferenceToolStripMenuItem
        		// 
        		this.undoReferenceToolStripMenuItem.Name = "undoReferenceToolStripMenuItem";
        		this.undoReferenceToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
        		this.undoReferenceToolStripMenuItem.Text = "Undo reference";
        		this.undoReferenceToolStripMenuItem.Click += new System.EventHandler(this.undoReferenceToolStripMenuItem_Click);
        		// 
        		// renameToolStripMenuItem1
        		// 
        		this.renameToolStripMenuItem1.Name = "renameToolStripMenuItem1";
        		this.renameToolStripMenuItem1.Size = new System.Drawing.Size(286, 22);
        		this.renameToolStripMenuItem1.Text = "Rename...";
        		this.renameToolStripMenuItem1.Click += new System.EventHandler(this.renameToolStripMenuItem1_Click);
        		// 
        		// label1
        		// 
        		this.label1.AutoSize = true;
        		this.label1.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label1.Location = new System.Drawing.Point(650, 430);
        		this.label1.Name = "label1";
        		this.label1.Size = new System.Drawing.Size(39, 13);
        		this.label1.TabIndex = 23;
        		this.label1.Text = "Time:";
        		// 
        		// label2
        		// 
        		this.label2.AutoSize = true;
        		this.label2.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label2.Location = new System.Drawing.Point(650, 442);
        		this.label2.Name = "label2";
        		this.label2.Size = new System.Drawing.Size(32, 13);
        		this.label2.TabIndex = 24;
        		this.label2.Text = "FPS:";
        		// 
        		// tabControl1
        		// 
        		this.tabControl1.Controls.Add(this.tabPageSound);
        		this.tabControl1.Controls.Add(this.tabPageLinear);
        		this.tabControl1.Controls.Add(this.tabPageSine);
        		this.tabControl1.Controls.Add(this.tabPageMidi);
        		this.tabControl1.Controls.Add(this.tabPageTextures);
        		this.tabControl1.Location = new System.Drawing.Point(795, 32);
        		this.tabControl1.Name = "tabControl1";
        		this.tabControl1.SelectedIndex = 0;
        		this.tabControl1.Size = new System.Drawing.Size(478, 449);
        		this.tabControl1.TabIndex = 62;
        		this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
        		// 
        		// tabPageSound
        		// 
        		this.tabPageSound.Controls.Add(this.textBoxSoundOffset);
        		this.tabPageSound.Controls.Add(this.textBoxSoundFactor);
        		this.tabPageSound.Controls.Add(this.label6);
        		this.tabPageSound.Controls.Add(this.cbInverse);
        		this.tabPageSound.Controls.Add(this.label5);
        		this.tabPageSound.Controls.Add(this.trackBarFalldown);
        		this.tabPageSound.Controls.Add(this.pictureBoxSpectrum);
        		this.tabPageSound.Controls.Add(this.buttonLevelAuto);
        		this.tabPageSound.Controls.Add(this.labelNameFilter);
        		this.tabPageSound.Controls.Add(this.pictureBoxFilter);
        		this.tabPageSound.Controls.Add(this.labelNameTrigger);
        		this.tabPageSound.Controls.Add(this.labelNameLevel);
        		this.tabPageSound.Controls.Add(this.pictureBoxTrigger);
        		this.tabPageSound.Controls.Add(this.pictureBoxLevel);
        		this.tabPageSound.Controls.Add(this.labelLength);
        		this.tabPageSound.Controls.Add(this.labelLengthText);
        		this.tabPageSound.Controls.Add(this.labelTopText);
        		this.tabPageSound.Controls.Add(this.labelBottomText);
        		this.tabPageSound.Controls.Add(this.labelRightText);
        		this.tabPageSound.Controls.Add(this.labelLeftText);
        		this.tabPageSound.Controls.Add(this.labelTop);
        		this.tabPageSound.Controls.Add(this.labelBottom);
        		this.tabPageSound.Controls.Add(this.labelRight);
        		this.tabPageSound.Controls.Add(this.labelLeft);
        		this.tabPageSound.Controls.Add(this.label20000);
        		this.tabPageSound.Controls.Add(this.label15000);
        		this.tabPageSound.Controls.Add(this.label200);
        		this.tabPageSound.Controls.Add(this.label50);
        		this.tabPageSound.Controls.Add(this.label10000);
        		this.tabPageSound.Controls.Add(this.label5000);
        		this.tabPageSound.Controls.Add(this.label2000);
        		this.tabPageSound.Controls.Add(this.label500);
        		this.tabPageSound.Controls.Add(this.label1000);
        		this.tabPageSound.Controls.Add(this.label100);
        		this.tabPageSound.Location = new System.Drawing.Point(4, 22);
        		this.tabPageSound.Name = "tabPageSound";
        		this.tabPageSound.Size = new System.Drawing.Size(470, 423);
        		this.tabPageSound.TabIndex = 0;
        		this.tabPageSound.Text = "Sound";
        		this.tabPageSound.UseVisualStyleBackColor = true;
        		// 
        		// textBoxSoundOffset
        		// 
        		this.textBoxSoundOffset.Location = new System.Drawing.Point(224, 347);
        		this.textBoxSoundOffset.Name = "textBoxSoundOffset";
        		this.textBoxSoundOffset.Size = new System.Drawing.Size(100, 20);
        		this.textBoxSoundOffset.TabIndex = 104;
        		this.toolTip1.SetToolTip(this.textBoxSoundOffset, "Offset for level detection");
        		this.textBoxSoundOffset.TextChanged += new System.EventHandler(this.textBoxSoundOffset_TextChanged);
        		// 
        		// textBoxSoundFactor
        		// 
        		this.textBoxSoundFactor.Location = new System.Drawing.Point(224, 329);
        		this.textBoxSoundFactor.Name = "textBoxSoundFactor";
        		this.textBoxSoundFactor.Size = new System.Drawing.Size(100, 20);
        		this.textBoxSoundFactor.TabIndex = 103;
        		this.toolTip1.SetToolTip(this.textBoxSoundFactor, "Factor for level detection (* (max-min))");
        		this.textBoxSoundFactor.TextChanged += new System.EventHandler(this.textBoxSoundFactor_TextChanged);
        		// 
        		// label6
        		// 
        		this.label6.AutoSize = true;
        		this.label6.Location = new System.Drawing.Point(-3, 396);
        		this.label6.Name = "label6";
        		this.label6.Size = new System.Drawing.Size(331, 13);
        		this.label6.TabIndex = 102;
        		this.label6.Text = "0.1                                               1                            " +
        		"                    10";
        		// 
        		// cbInverse
        		// 
        		this.cbInverse.AutoSize = true;
        		this.cbInverse.Location = new System.Drawing.Point(3, 329);
        		this.cbInverse.Name = "cbInverse";
        		this.cbInverse.Size = new System.Drawing.Size(68, 17);
        		this.cbInverse.TabIndex = 101;
        		this.cbInverse.Text = "Inverse";
        		this.toolTip1.SetToolTip(this.cbInverse, "Check to inverse parameter");
        		this.cbInverse.UseVisualStyleBackColor = true;
        		this.cbInverse.CheckedChanged += new System.EventHandler(this.cbInverse_CheckedChanged);
        		// 
        		// label5
        		// 
        		this.label5.AutoSize = true;
        		this.label5.Location = new System.Drawing.Point(0, 350);
        		this.label5.Name = "label5";
        		this.label5.Size = new System.Drawing.Size(98, 13);
        		this.label5.TabIndex = 100;
        		this.label5.Text = "Trigger falldown";
        		// 
        		// trackBarFalldown
        		// 
        		this.trackBarFalldown.LargeChange = 10;
        		this.trackBarFalldown.Location = new System.Drawing.Point(-4, 366);
        		this.trackBarFalldown.Maximum = 100;
        		this.trackBarFalldown.Name = "trackBarFalldown";
        		this.trackBarFalldown.Size = new System.Drawing.Size(333, 45);
        		this.trackBarFalldown.TabIndex = 99;
        		this.trackBarFalldown.TickFrequency = 10;
        		this.trackBarFalldown.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.trackBarFalldown, "Seconds in trigger mode until fully dropped to 0");
        		this.trackBarFalldown.Scroll += new System.EventHandler(this.trackBarFalldown_Scroll);
        		// 
        		// pictureBoxSpectrum
        		// 
        		this.pictureBoxSpectrum.Location = new System.Drawing.Point(3, 41);
        		this.pictureBoxSpectrum.Name = "pictureBoxSpectrum";
        		this.pictureBoxSpectrum.Size = new System.Drawing.Size(256, 256);
        		this.pictureBoxSpectrum.TabIndex = 71;
        		this.pictureBoxSpectrum.TabStop = false;
        		this.pictureBoxSpectrum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSpectrum_MouseDown);
        		this.pictureBoxSpectrum.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSpectrum_MouseMove);
        		this.pictureBoxSpectrum.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSpectrum_MouseUp);
        		// 
        		// buttonLevelAuto
        		// 
        		this.buttonLevelAuto.Enabled = false;
        		this.buttonLevelAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonLevelAuto.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
        		this.buttonLevelAuto.Location = new System.Drawing.Point(264, 302);
        		this.buttonLevelAuto.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonLevelAuto.Name = "buttonLevelAuto";
        		this.buttonLevelAuto.Size = new System.Drawing.Size(60, 21);
        		this.buttonLevelAuto.TabIndex = 98;
        		this.buttonLevelAuto.Text = "Auto adjust";
        		this.toolTip1.SetToolTip(this.buttonLevelAuto, "Hold to adjust bottom/top");
        		this.buttonLevelAuto.UseVisualStyleBackColor = true;
        		this.buttonLevelAuto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonLevelAuto_MouseDown);
        		this.buttonLevelAuto.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonLevelAuto_MouseUp);
        		// 
        		// labelNameFilter
        		// 
        		this.labelNameFilter.AutoSize = true;
        		this.labelNameFilter.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelNameFilter.Location = new System.Drawing.Point(281, 287);
        		this.labelNameFilter.Name = "labelNameFilter";
        		this.labelNameFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
        		this.labelNameFilter.Size = new System.Drawing.Size(25, 9);
        		this.labelNameFilter.TabIndex = 97;
        		this.labelNameFilter.Text = "Filter";
        		// 
        		// pictureBoxFilter
        		// 
        		this.pictureBoxFilter.Location = new System.Drawing.Point(286, 41);
        		this.pictureBoxFilter.Name = "pictureBoxFilter";
        		this.pictureBoxFilter.Size = new System.Drawing.Size(16, 230);
        		this.pictureBoxFilter.TabIndex = 96;
        		this.pictureBoxFilter.TabStop = false;
        		this.toolTip1.SetToolTip(this.pictureBoxFilter, "Click to select filtered level mode");
        		this.pictureBoxFilter.Click += new System.EventHandler(this.pictureBoxFilter_Click);
        		// 
        		// labelNameTrigger
        		// 
        		this.labelNameTrigger.AutoSize = true;
        		this.labelNameTrigger.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelNameTrigger.Location = new System.Drawing.Point(296, 275);
        		this.labelNameTrigger.Name = "labelNameTrigger";
        		this.labelNameTrigger.RightToLeft = System.Windows.Forms.RightToLeft.No;
        		this.labelNameTrigger.Size = new System.Drawing.Size(33, 9);
        		this.labelNameTrigger.TabIndex = 95;
        		this.labelNameTrigger.Text = "Trigger";
        		// 
        		// labelNameLevel
        		// 
        		this.labelNameLevel.AutoSize = true;
        		this.labelNameLevel.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelNameLevel.Location = new System.Drawing.Point(261, 275);
        		this.labelNameLevel.Name = "labelNameLevel";
        		this.labelNameLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
        		this.labelNameLevel.Size = new System.Drawing.Size(26, 9);
        		this.labelNameLevel.TabIndex = 94;
        		this.labelNameLevel.Text = "Level";
        		// 
        		// pictureBoxTrigger
        		// 
        		this.pictureBoxTrigger.Location = new System.Drawing.Point(308, 41);
        		this.pictureBoxTrigger.Name = "pictureBoxTrigger";
        		this.pictureBoxTrigger.Size = new System.Drawing.Size(16, 230);
        		this.pictureBoxTrigger.TabIndex = 93;
        		this.pictureBoxTrigger.TabStop = false;
        		this.toolTip1.SetToolTip(this.pictureBoxTrigger, "Click to select trigger mode (trigger on top)");
        		this.pictureBoxTrigger.Click += new System.EventHandler(this.pictureBoxTrigger_Click);
        		// 
        		// pictureBoxLevel
        		// 
        		this.pictureBoxLevel.Location = new System.Drawing.Point(264, 41);
        		this.pictureBoxLevel.Name = "pictureBoxLevel";
        		this.pictureBoxLevel.Size = new System.Drawing.Size(16, 230);
        		this.pictureBoxLevel.TabIndex = 92;
        		this.pictureBoxLevel.TabStop = false;
        		this.toolTip1.SetToolTip(this.pictureBoxLevel, "Click to select level mode");
        		this.pictureBoxLevel.Click += new System.EventHandler(this.pictureBoxLevel_Click);
        		// 
        		// labelLength
        		// 
        		this.labelLength.AutoSize = true;
        		this.labelLength.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelLength.Location = new System.Drawing.Point(46, 300);
        		this.labelLength.Name = "labelLength";
        		this.labelLength.Size = new System.Drawing.Size(50, 13);
        		this.labelLength.TabIndex = 91;
        		this.labelLength.Text = "0.00:00";
        		// 
        		// labelLengthText
        		// 
        		this.labelLengthText.AutoSize = true;
        		this.labelLengthText.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelLengthText.Location = new System.Drawing.Point(2, 300);
        		this.labelLengthText.Name = "labelLengthText";
        		this.labelLengthText.Size = new System.Drawing.Size(49, 13);
        		this.labelLengthText.TabIndex = 90;
        		this.labelLengthText.Text = "Length:";
        		// 
        		// labelTopText
        		// 
        		this.labelTopText.AutoSize = true;
        		this.labelTopText.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelTopText.Location = new System.Drawing.Point(183, 300);
        		this.labelTopText.Name = "labelTopText";
        		this.labelTopText.Size = new System.Drawing.Size(32, 13);
        		this.labelTopText.TabIndex = 89;
        		this.labelTopText.Text = "Top:";
        		// 
        		// labelBottomText
        		// 
        		this.labelBottomText.AutoSize = true;
        		this.labelBottomText.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelBottomText.Location = new System.Drawing.Point(183, 313);
        		this.labelBottomText.Name = "labelBottomText";
        		this.labelBottomText.Size = new System.Drawing.Size(52, 13);
        		this.labelBottomText.TabIndex = 88;
        		this.labelBottomText.Text = "Bottom:";
        		// 
        		// labelRightText
        		// 
        		this.labelRightText.AutoSize = true;
        		this.labelRightText.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelRightText.Location = new System.Drawing.Point(93, 313);
        		this.labelRightText.Name = "labelRightText";
        		this.labelRightText.Size = new System.Drawing.Size(39, 13);
        		this.labelRightText.TabIndex = 87;
        		this.labelRightText.Text = "Right:";
        		// 
        		// labelLeftText
        		// 
        		this.labelLeftText.AutoSize = true;
        		this.labelLeftText.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelLeftText.Location = new System.Drawing.Point(93, 300);
        		this.labelLeftText.Name = "labelLeftText";
        		this.labelLeftText.Size = new System.Drawing.Size(32, 13);
        		this.labelLeftText.TabIndex = 86;
        		this.labelLeftText.Text = "Left:";
        		// 
        		// labelTop
        		// 
        		this.labelTop.AutoSize = true;
        		this.labelTop.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelTop.Location = new System.Drawing.Point(232, 300);
        		this.labelTop.Name = "labelTop";
        		this.labelTop.Size = new System.Drawing.Size(32, 13);
        		this.labelTop.TabIndex = 85;
        		this.labelTop.Text = "0.85";
        		// 
        		// labelBottom
        		// 
        		this.labelBottom.AutoSize = true;
        		this.labelBottom.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelBottom.Location = new System.Drawing.Point(232, 313);
        		this.labelBottom.Name = "labelBottom";
        		this.labelBottom.Size = new System.Drawing.Size(25, 13);
        		this.labelBottom.TabIndex = 84;
        		this.labelBottom.Text = "0.7";
        		// 
        		// labelRight
        		// 
        		this.labelRight.AutoSize = true;
        		this.labelRight.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelRight.Location = new System.Drawing.Point(130, 313);
        		this.labelRight.Name = "labelRight";
        		this.labelRight.Size = new System.Drawing.Size(41, 13);
        		this.labelRight.TabIndex = 83;
        		this.labelRight.Text = "200Hz";
        		// 
        		// labelLeft
        		// 
        		this.labelLeft.AutoSize = true;
        		this.labelLeft.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelLeft.Location = new System.Drawing.Point(130, 300);
        		this.labelLeft.Name = "labelLeft";
        		this.labelLeft.Size = new System.Drawing.Size(34, 13);
        		this.labelLeft.TabIndex = 82;
        		this.labelLeft.Text = "50Hz";
        		// 
        		// label20000
        		// 
        		this.label20000.AutoSize = true;
        		this.label20000.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label20000.Location = new System.Drawing.Point(66, 12);
        		this.label20000.Name = "label20000";
        		this.label20000.Size = new System.Drawing.Size(20, 9);
        		this.label20000.TabIndex = 81;
        		this.label20000.Text = "20k";
        		// 
        		// label15000
        		// 
        		this.label15000.AutoSize = true;
        		this.label15000.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label15000.Location = new System.Drawing.Point(51, 3);
        		this.label15000.Name = "label15000";
        		this.label15000.Size = new System.Drawing.Size(20, 9);
        		this.label15000.TabIndex = 80;
        		this.label15000.Text = "15k";
        		// 
        		// label200
        		// 
        		this.label200.AutoSize = true;
        		this.label200.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label200.Location = new System.Drawing.Point(4, 22);
        		this.label200.Name = "label200";
        		this.label200.Size = new System.Drawing.Size(20, 9);
        		this.label200.TabIndex = 79;
        		this.label200.Text = "200";
        		// 
        		// label50
        		// 
        		this.label50.AutoSize = true;
        		this.label50.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label50.Location = new System.Drawing.Point(2, 3);
        		this.label50.Name = "label50";
        		this.label50.Size = new System.Drawing.Size(15, 9);
        		this.label50.TabIndex = 78;
        		this.label50.Text = "50";
        		// 
        		// label10000
        		// 
        		this.label10000.AutoSize = true;
        		this.label10000.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label10000.Location = new System.Drawing.Point(35, 32);
        		this.label10000.Name = "label10000";
        		this.label10000.Size = new System.Drawing.Size(20, 9);
        		this.label10000.TabIndex = 77;
        		this.label10000.Text = "10k";
        		// 
        		// label5000
        		// 
        		this.label5000.AutoSize = true;
        		this.label5000.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label5000.Location = new System.Drawing.Point(35, 22);
        		this.label5000.Name = "label5000";
        		this.label5000.Size = new System.Drawing.Size(15, 9);
        		this.label5000.TabIndex = 76;
        		this.label5000.Text = "5k";
        		// 
        		// label2000
        		// 
        		this.label2000.AutoSize = true;
        		this.label2000.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label2000.Location = new System.Drawing.Point(30, 12);
        		this.label2000.Name = "label2000";
        		this.label2000.Size = new System.Drawing.Size(15, 9);
        		this.label2000.TabIndex = 75;
        		this.label2000.Text = "2k";
        		// 
        		// label500
        		// 
        		this.label500.AutoSize = true;
        		this.label500.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label500.Location = new System.Drawing.Point(9, 32);
        		this.label500.Name = "label500";
        		this.label500.Size = new System.Drawing.Size(20, 9);
        		this.label500.TabIndex = 74;
        		this.label500.Text = "500";
        		// 
        		// label1000
        		// 
        		this.label1000.AutoSize = true;
        		this.label1000.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label1000.Location = new System.Drawing.Point(30, 3);
        		this.label1000.Name = "label1000";
        		this.label1000.Size = new System.Drawing.Size(15, 9);
        		this.label1000.TabIndex = 73;
        		this.label1000.Text = "1k";
        		// 
        		// label100
        		// 
        		this.label100.AutoSize = true;
        		this.label100.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.label100.Location = new System.Drawing.Point(3, 12);
        		this.label100.Name = "label100";
        		this.label100.Size = new System.Drawing.Size(20, 9);
        		this.label100.TabIndex = 72;
        		this.label100.Text = "100";
        		// 
        		// tabPageLinear
        		// 
        		this.tabPageLinear.Controls.Add(this.buttonShowData);
        		this.tabPageLinear.Controls.Add(this.buttonChangeLinearType);
        		this.tabPageLinear.Controls.Add(this.buttonUseAlign);
        		this.tabPageLinear.Controls.Add(this.buttonUseMinMax);
        		this.tabPageLinear.Controls.Add(this.labelLinearBottom);
        		this.tabPageLinear.Controls.Add(this.labelLinearTop);
        		this.tabPageLinear.Controls.Add(this.pictureBoxLinear);
        		this.tabPageLinear.Location = new System.Drawing.Point(4, 22);
        		this.tabPageLinear.Name = "tabPageLinear";
        		this.tabPageLinear.Size = new System.Drawing.Size(470, 423);
        		this.tabPageLinear.TabIndex = 3;
        		this.tabPageLinear.Text = "Linear+Spline";
        		this.tabPageLinear.UseVisualStyleBackColor = true;
        		// 
        		// buttonShowData
        		// 
        		this.buttonShowData.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonShowData.Location = new System.Drawing.Point(189, 406);
        		this.buttonShowData.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonShowData.Name = "buttonShowData";
        		this.buttonShowData.Size = new System.Drawing.Size(89, 18);
        		this.buttonShowData.TabIndex = 6;
        		this.buttonShowData.Text = "Enter data";
        		this.toolTip1.SetToolTip(this.buttonShowData, "Change to spline/linear");
        		this.buttonShowData.UseVisualStyleBackColor = true;
        		this.buttonShowData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonShowData_MouseClick);
        		// 
        		// buttonChangeLinearType
        		// 
        		this.buttonChangeLinearType.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonChangeLinearType.Location = new System.Drawing.Point(189, 0);
        		this.buttonChangeLinearType.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonChangeLinearType.Name = "buttonChangeLinearType";
        		this.buttonChangeLinearType.Size = new System.Drawing.Size(104, 18);
        		this.buttonChangeLinearType.TabIndex = 5;
        		this.buttonChangeLinearType.Text = "Change to spline";
        		this.toolTip1.SetToolTip(this.buttonChangeLinearType, "Change to spline/linear");
        		this.buttonChangeLinearType.UseVisualStyleBackColor = true;
        		this.buttonChangeLinearType.Click += new System.EventHandler(this.buttonChangeLinearType_Click);
        		// 
        		// buttonUseAlign
        		// 
        		this.buttonUseAlign.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonUseAlign.Location = new System.Drawing.Point(0, 405);
        		this.buttonUseAlign.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonUseAlign.Name = "buttonUseAlign";
        		this.buttonUseAlign.Size = new System.Drawing.Size(89, 18);
        		this.buttonUseAlign.TabIndex = 4;
        		this.buttonUseAlign.Text = "Align";
        		this.toolTip1.SetToolTip(this.buttonUseAlign, "Set displayed range to min/max of actual points");
        		this.buttonUseAlign.UseVisualStyleBackColor = true;
        		this.buttonUseAlign.Click += new System.EventHandler(this.buttonUseAlign_Click);
        		// 
        		// buttonUseMinMax
        		// 
        		this.buttonUseMinMax.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonUseMinMax.Location = new System.Drawing.Point(0, 0);
        		this.buttonUseMinMax.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonUseMinMax.Name = "buttonUseMinMax";
        		this.buttonUseMinMax.Size = new System.Drawing.Size(89, 18);
        		this.buttonUseMinMax.TabIndex = 3;
        		this.buttonUseMinMax.Text = "Set to Min/Max";
        		this.toolTip1.SetToolTip(this.buttonUseMinMax, "Set displayed range to min/max of parameter");
        		this.buttonUseMinMax.UseVisualStyleBackColor = true;
        		this.buttonUseMinMax.Click += new System.EventHandler(this.buttonUseMinMax_Click);
        		// 
        		// labelLinearBottom
        		// 
        		this.labelLinearBottom.AutoSize = true;
        		this.labelLinearBottom.Location = new System.Drawing.Point(429, 411);
        		this.labelLinearBottom.Name = "labelLinearBottom";
        		this.labelLinearBottom.Size = new System.Drawing.Size(41, 13);
        		this.labelLinearBottom.TabIndex = 2;
        		this.labelLinearBottom.Text = "label5";
        		this.labelLinearBottom.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        		this.toolTip1.SetToolTip(this.labelLinearBottom, "Min of displayed range");
        		// 
        		// labelLinearTop
        		// 
        		this.labelLinearTop.AutoSize = true;
        		this.labelLinearTop.Location = new System.Drawing.Point(429, 0);
        		this.labelLinearTop.Name = "labelLinearTop";
        		this.labelLinearTop.Size = new System.Drawing.Size(41, 13);
        		this.labelLinearTop.TabIndex = 1;
        		this.labelLinearTop.Text = "label5";
        		this.labelLinearTop.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		this.toolTip1.SetToolTip(this.labelLinearTop, "Max of displayed range");
        		// 
        		// pictureBoxLinear
        		// 
        		this.pictureBoxLinear.BackColor = System.Drawing.Color.White;
        		this.pictureBoxLinear.Location = new System.Drawing.Point(0, 18);
        		this.pictureBoxLinear.Name = "pictureBoxLinear";
        		this.pictureBoxLinear.Size = new System.Drawing.Size(470, 387);
        		this.pictureBoxLinear.TabIndex = 0;
        		this.pictureBoxLinear.TabStop = false;
        		this.toolTip1.SetToolTip(this.pictureBoxLinear, "Drag points. Click to create new points. Drag above/below frame to delete point");
        		this.pictureBoxLinear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLinear_MouseDown);
        		this.pictureBoxLinear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLinear_MouseMove);
        		this.pictureBoxLinear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLinear_MouseUp);
        		// 
        		// tabPageSine
        		// 
        		this.tabPageSine.Controls.Add(this.pictureBoxSine);
        		this.tabPageSine.Controls.Add(this.labelAmplitude);
        		this.tabPageSine.Controls.Add(this.labelOffset);
        		this.tabPageSine.Controls.Add(this.tbPhase);
        		this.tabPageSine.Controls.Add(this.labelPhase);
        		this.tabPageSine.Controls.Add(this.tbOffset);
        		this.tabPageSine.Controls.Add(this.labelPeriod);
        		this.tabPageSine.Controls.Add(this.tbAmplitude);
        		this.tabPageSine.Controls.Add(this.tbPeriod);
        		this.tabPageSine.Location = new System.Drawing.Point(4, 22);
        		this.tabPageSine.Name = "tabPageSine";
        		this.tabPageSine.Size = new System.Drawing.Size(470, 423);
        		this.tabPageSine.TabIndex = 2;
        		this.tabPageSine.Text = "Sine";
        		this.tabPageSine.UseVisualStyleBackColor = true;
        		// 
        		// pictureBoxSine
        		// 
        		this.pictureBoxSine.BackColor = System.Drawing.Color.Gainsboro;
        		this.pictureBoxSine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        		this.pictureBoxSine.Location = new System.Drawing.Point(77, 25);
        		this.pictureBoxSine.Name = "pictureBoxSine";
        		this.pictureBoxSine.Size = new System.Drawing.Size(321, 192);
        		this.pictureBoxSine.TabIndex = 79;
        		this.pictureBoxSine.TabStop = false;
        		// 
        		// labelAmplitude
        		// 
        		this.labelAmplitude.AutoSize = true;
        		this.labelAmplitude.Font = new System.Drawing.Font("Bitstream Vera Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelAmplitude.Location = new System.Drawing.Point(73, 220);
        		this.labelAmplitude.Name = "labelAmplitude";
        		this.labelAmplitude.Size = new System.Drawing.Size(54, 10);
        		this.labelAmplitude.TabIndex = 76;
        		this.labelAmplitude.Text = "Amplitude";
        		// 
        		// labelOffset
        		// 
        		this.labelOffset.AutoSize = true;
        		this.labelOffset.Font = new System.Drawing.Font("Bitstream Vera Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelOffset.Location = new System.Drawing.Point(73, 240);
        		this.labelOffset.Name = "labelOffset";
        		this.labelOffset.Size = new System.Drawing.Size(33, 10);
        		this.labelOffset.TabIndex = 78;
        		this.labelOffset.Text = "Offset";
        		// 
        		// tbPhase
        		// 
        		this.tbPhase.Font = new System.Drawing.Font("Bitstream Vera Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.tbPhase.Location = new System.Drawing.Point(258, 241);
        		this.tbPhase.MaxLength = 32;
        		this.tbPhase.Name = "tbPhase";
        		this.tbPhase.Size = new System.Drawing.Size(84, 18);
        		this.tbPhase.TabIndex = 73;
        		this.tbPhase.Tag = "";
        		this.toolTip1.SetToolTip(this.tbPhase, "Phase at start");
        		this.tbPhase.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSine_KeyUp);
        		// 
        		// labelPhase
        		// 
        		this.labelPhase.AutoSize = true;
        		this.labelPhase.Font = new System.Drawing.Font("Bitstream Vera Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelPhase.Location = new System.Drawing.Point(221, 241);
        		this.labelPhase.Name = "labelPhase";
        		this.labelPhase.Size = new System.Drawing.Size(34, 10);
        		this.labelPhase.TabIndex = 77;
        		this.labelPhase.Text = "Phase";
        		// 
        		// tbOffset
        		// 
        		this.tbOffset.Font = new System.Drawing.Font("Bitstream Vera Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.tbOffset.Location = new System.Drawing.Point(127, 240);
        		this.tbOffset.MaxLength = 32;
        		this.tbOffset.Name = "tbOffset";
        		this.tbOffset.Size = new System.Drawing.Size(84, 18);
        		this.tbOffset.TabIndex = 74;
        		this.tbOffset.Tag = "";
        		this.toolTip1.SetToolTip(this.tbOffset, "y offset");
        		this.tbOffset.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSine_KeyUp);
        		// 
        		// labelPeriod
        		// 
        		this.labelPeriod.AutoSize = true;
        		this.labelPeriod.Font = new System.Drawing.Font("Bitstream Vera Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelPeriod.Location = new System.Drawing.Point(221, 220);
        		this.labelPeriod.Name = "labelPeriod";
        		this.labelPeriod.Size = new System.Drawing.Size(36, 10);
        		this.labelPeriod.TabIndex = 75;
        		this.labelPeriod.Text = "Period";
        		// 
        		// tbAmplitude
        		// 
        		this.tbAmplitude.Font = new System.Drawing.Font("Bitstream Vera Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.tbAmplitude.Location = new System.Drawing.Point(127, 220);
        		this.tbAmplitude.MaxLength = 32;
        		this.tbAmplitude.Name = "tbAmplitude";
        		this.tbAmplitude.Size = new System.Drawing.Size(84, 18);
        		this.tbAmplitude.TabIndex = 72;
        		this.tbAmplitude.Tag = "";
        		this.toolTip1.SetToolTip(this.tbAmplitude, "Absolute amplitude");
        		this.tbAmplitude.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSine_KeyUp);
        		// 
        		// tbPeriod
        		// 
        		this.tbPeriod.Font = new System.Drawing.Font("Bitstream Vera Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.tbPeriod.Location = new System.Drawing.Point(258, 220);
        		this.tbPeriod.MaxLength = 32;
        		this.tbPeriod.Name = "tbPeriod";
        		this.tbPeriod.Size = new System.Drawing.Size(84, 18);
        		this.tbPeriod.TabIndex = 71;
        		this.tbPeriod.Tag = "";
        		this.toolTip1.SetToolTip(this.tbPeriod, "Period within parameter\'s length");
        		this.tbPeriod.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSine_KeyUp);
        		// 
        		// tabPageMidi
        		// 
        		this.tabPageMidi.Controls.Add(this.labelParam12);
        		this.tabPageMidi.Controls.Add(this.labelParam10);
        		this.tabPageMidi.Controls.Add(this.labelParam8);
        		this.tabPageMidi.Controls.Add(this.labelParam6);
        		this.tabPageMidi.Controls.Add(this.labelParam4);
        		this.tabPageMidi.Controls.Add(this.labelParam2);
        		this.tabPageMidi.Controls.Add(this.labelParam11);
        		this.tabPageMidi.Controls.Add(this.labelParam9);
        		this.tabPageMidi.Controls.Add(this.labelParam7);
        		this.tabPageMidi.Controls.Add(this.labelParam5);
        		this.tabPageMidi.Controls.Add(this.labelParam3);
        		this.tabPageMidi.Controls.Add(this.labelParam1);
        		this.tabPageMidi.Controls.Add(this.textBoxMax12);
        		this.tabPageMidi.Controls.Add(this.textBoxMax11);
        		this.tabPageMidi.Controls.Add(this.textBoxMax10);
        		this.tabPageMidi.Controls.Add(this.textBoxMax9);
        		this.tabPageMidi.Controls.Add(this.textBoxMax8);
        		this.tabPageMidi.Controls.Add(this.textBoxMax7);
        		this.tabPageMidi.Controls.Add(this.textBoxMax6);
        		this.tabPageMidi.Controls.Add(this.textBoxMax5);
        		this.tabPageMidi.Controls.Add(this.textBoxMax4);
        		this.tabPageMidi.Controls.Add(this.textBoxMax3);
        		this.tabPageMidi.Controls.Add(this.textBoxMax2);
        		this.tabPageMidi.Controls.Add(this.textBoxMax1);
        		this.tabPageMidi.Controls.Add(this.textBoxMin12);
        		this.tabPageMidi.Controls.Add(this.textBoxMin11);
        		this.tabPageMidi.Controls.Add(this.textBoxMin10);
        		this.tabPageMidi.Controls.Add(this.textBoxMin9);
        		this.tabPageMidi.Controls.Add(this.textBoxMin8);
        		this.tabPageMidi.Controls.Add(this.textBoxMin7);
        		this.tabPageMidi.Controls.Add(this.textBoxMin6);
        		this.tabPageMidi.Controls.Add(this.textBoxMin5);
        		this.tabPageMidi.Controls.Add(this.textBoxMin4);
        		this.tabPageMidi.Controls.Add(this.textBoxMin3);
        		this.tabPageMidi.Controls.Add(this.textBoxMin2);
        		this.tabPageMidi.Controls.Add(this.textBoxMin1);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet12);
        		this.tabPageMidi.Controls.Add(this.label28);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue12);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent12);
        		this.tabPageMidi.Controls.Add(this.tbMidi12);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet11);
        		this.tabPageMidi.Controls.Add(this.label31);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue11);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent11);
        		this.tabPageMidi.Controls.Add(this.tbMidi11);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet10);
        		this.tabPageMidi.Controls.Add(this.label34);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue10);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent10);
        		this.tabPageMidi.Controls.Add(this.tbMidi10);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet09);
        		this.tabPageMidi.Controls.Add(this.label37);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue09);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent09);
        		this.tabPageMidi.Controls.Add(this.tbMidi09);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet08);
        		this.tabPageMidi.Controls.Add(this.label16);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue08);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent08);
        		this.tabPageMidi.Controls.Add(this.tbMidi08);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet07);
        		this.tabPageMidi.Controls.Add(this.label19);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue07);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent07);
        		this.tabPageMidi.Controls.Add(this.tbMidi07);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet06);
        		this.tabPageMidi.Controls.Add(this.label22);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue06);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent06);
        		this.tabPageMidi.Controls.Add(this.tbMidi06);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet05);
        		this.tabPageMidi.Controls.Add(this.label25);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue05);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent05);
        		this.tabPageMidi.Controls.Add(this.tbMidi05);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet04);
        		this.tabPageMidi.Controls.Add(this.label10);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue04);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent04);
        		this.tabPageMidi.Controls.Add(this.tbMidi04);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet03);
        		this.tabPageMidi.Controls.Add(this.label13);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue03);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent03);
        		this.tabPageMidi.Controls.Add(this.tbMidi03);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet02);
        		this.tabPageMidi.Controls.Add(this.label4);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue02);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent02);
        		this.tabPageMidi.Controls.Add(this.tbMidi02);
        		this.tabPageMidi.Controls.Add(this.buttonMidiSet01);
        		this.tabPageMidi.Controls.Add(this.label3);
        		this.tabPageMidi.Controls.Add(this.labelMidiValue01);
        		this.tabPageMidi.Controls.Add(this.labelMidiPercent01);
        		this.tabPageMidi.Controls.Add(this.tbMidi01);
        		this.tabPageMidi.Location = new System.Drawing.Point(4, 22);
        		this.tabPageMidi.Name = "tabPageMidi";
        		this.tabPageMidi.Size = new System.Drawing.Size(470, 423);
        		this.tabPageMidi.TabIndex = 0;
        		this.tabPageMidi.Text = "MIDI";
        		this.tabPageMidi.UseVisualStyleBackColor = true;
        		// 
        		// labelParam12
        		// 
        		this.labelParam12.AutoSize = true;
        		this.labelParam12.BackColor = System.Drawing.Color.Transparent;
        		this.labelParam12.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam12.Location = new System.Drawing.Point(130, 385);
        		this.labelParam12.Name = "labelParam12";
        		this.labelParam12.Size = new System.Drawing.Size(19, 11);
        		this.labelParam12.TabIndex = 109;
        		this.labelParam12.Text = "bla";
        		// 
        		// labelParam10
        		// 
        		this.labelParam10.AutoSize = true;
        		this.labelParam10.BackColor = System.Drawing.Color.Transparent;
        		this.labelParam10.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam10.Location = new System.Drawing.Point(130, 315);
        		this.labelParam10.Name = "labelParam10";
        		this.labelParam10.Size = new System.Drawing.Size(19, 11);
        		this.labelParam10.TabIndex = 108;
        		this.labelParam10.Text = "bla";
        		// 
        		// labelParam8
        		// 
        		this.labelParam8.AutoSize = true;
        		this.labelParam8.BackColor = System.Drawing.Color.Transparent;
        		this.labelParam8.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam8.Location = new System.Drawing.Point(130, 245);
        		this.labelParam8.Name = "labelParam8";
        		this.labelParam8.Size = new System.Drawing.Size(19, 11);
        		this.labelParam8.TabIndex = 107;
        		this.labelParam8.Text = "bla";
        		// 
        		// labelParam6
        		// 
        		this.labelParam6.AutoSize = true;
        		this.labelParam6.BackColor = System.Drawing.Color.Transparent;
        		this.labelParam6.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam6.Location = new System.Drawing.Point(130, 175);
        		this.labelParam6.Name = "labelParam6";
        		this.labelParam6.Size = new System.Drawing.Size(19, 11);
        		this.labelParam6.TabIndex = 106;
        		this.labelParam6.Text = "bla";
        		// 
        		// labelParam4
        		// 
        		this.labelParam4.AutoSize = true;
        		this.labelParam4.BackColor = System.Drawing.Color.Transparent;
        		this.labelParam4.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam4.Location = new System.Drawing.Point(130, 105);
        		this.labelParam4.Name = "labelParam4";
        		this.labelParam4.Size = new System.Drawing.Size(19, 11);
        		this.labelParam4.TabIndex = 105;
        		this.labelParam4.Text = "bla";
        		// 
        		// labelParam2
        		// 
        		this.labelParam2.AutoSize = true;
        		this.labelParam2.BackColor = System.Drawing.Color.Transparent;
        		this.labelParam2.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam2.Location = new System.Drawing.Point(130, 35);
        		this.labelParam2.Name = "labelParam2";
        		this.labelParam2.Size = new System.Drawing.Size(19, 11);
        		this.labelParam2.TabIndex = 104;
        		this.labelParam2.Text = "bla";
        		// 
        		// labelParam11
        		// 
        		this.labelParam11.AutoSize = true;
        		this.labelParam11.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelParam11.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam11.Location = new System.Drawing.Point(130, 350);
        		this.labelParam11.Name = "labelParam11";
        		this.labelParam11.Size = new System.Drawing.Size(19, 11);
        		this.labelParam11.TabIndex = 103;
        		this.labelParam11.Text = "bla";
        		// 
        		// labelParam9
        		// 
        		this.labelParam9.AutoSize = true;
        		this.labelParam9.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelParam9.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam9.Location = new System.Drawing.Point(130, 280);
        		this.labelParam9.Name = "labelParam9";
        		this.labelParam9.Size = new System.Drawing.Size(19, 11);
        		this.labelParam9.TabIndex = 102;
        		this.labelParam9.Text = "bla";
        		// 
        		// labelParam7
        		// 
        		this.labelParam7.AutoSize = true;
        		this.labelParam7.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelParam7.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam7.Location = new System.Drawing.Point(130, 210);
        		this.labelParam7.Name = "labelParam7";
        		this.labelParam7.Size = new System.Drawing.Size(19, 11);
        		this.labelParam7.TabIndex = 101;
        		this.labelParam7.Text = "bla";
        		// 
        		// labelParam5
        		// 
        		this.labelParam5.AutoSize = true;
        		this.labelParam5.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelParam5.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam5.Location = new System.Drawing.Point(130, 140);
        		this.labelParam5.Name = "labelParam5";
        		this.labelParam5.Size = new System.Drawing.Size(19, 11);
        		this.labelParam5.TabIndex = 100;
        		this.labelParam5.Text = "bla";
        		// 
        		// labelParam3
        		// 
        		this.labelParam3.AutoSize = true;
        		this.labelParam3.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelParam3.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam3.Location = new System.Drawing.Point(130, 70);
        		this.labelParam3.Name = "labelParam3";
        		this.labelParam3.Size = new System.Drawing.Size(19, 11);
        		this.labelParam3.TabIndex = 99;
        		this.labelParam3.Text = "bla";
        		// 
        		// labelParam1
        		// 
        		this.labelParam1.AutoSize = true;
        		this.labelParam1.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelParam1.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.labelParam1.Location = new System.Drawing.Point(130, 0);
        		this.labelParam1.Name = "labelParam1";
        		this.labelParam1.Size = new System.Drawing.Size(19, 11);
        		this.labelParam1.TabIndex = 98;
        		this.labelParam1.Text = "bla";
        		// 
        		// textBoxMax12
        		// 
        		this.textBoxMax12.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax12.Location = new System.Drawing.Point(53, 400);
        		this.textBoxMax12.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax12.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax12.Name = "textBoxMax12";
        		this.textBoxMax12.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax12.TabIndex = 97;
        		this.textBoxMax12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax12.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax11
        		// 
        		this.textBoxMax11.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax11.Location = new System.Drawing.Point(53, 365);
        		this.textBoxMax11.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax11.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax11.Name = "textBoxMax11";
        		this.textBoxMax11.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax11.TabIndex = 95;
        		this.textBoxMax11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax11.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax10
        		// 
        		this.textBoxMax10.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax10.Location = new System.Drawing.Point(53, 330);
        		this.textBoxMax10.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax10.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax10.Name = "textBoxMax10";
        		this.textBoxMax10.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax10.TabIndex = 93;
        		this.textBoxMax10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax10.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax9
        		// 
        		this.textBoxMax9.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax9.Location = new System.Drawing.Point(53, 295);
        		this.textBoxMax9.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax9.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax9.Name = "textBoxMax9";
        		this.textBoxMax9.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax9.TabIndex = 91;
        		this.textBoxMax9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax9.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax8
        		// 
        		this.textBoxMax8.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax8.Location = new System.Drawing.Point(53, 260);
        		this.textBoxMax8.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax8.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax8.Name = "textBoxMax8";
        		this.textBoxMax8.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax8.TabIndex = 89;
        		this.textBoxMax8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax8.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax7
        		// 
        		this.textBoxMax7.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax7.Location = new System.Drawing.Point(53, 225);
        		this.textBoxMax7.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax7.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax7.Name = "textBoxMax7";
        		this.textBoxMax7.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax7.TabIndex = 87;
        		this.textBoxMax7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax7.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax6
        		// 
        		this.textBoxMax6.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax6.Location = new System.Drawing.Point(53, 190);
        		this.textBoxMax6.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax6.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax6.Name = "textBoxMax6";
        		this.textBoxMax6.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax6.TabIndex = 85;
        		this.textBoxMax6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax6.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax5
        		// 
        		this.textBoxMax5.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax5.Location = new System.Drawing.Point(53, 155);
        		this.textBoxMax5.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax5.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax5.Name = "textBoxMax5";
        		this.textBoxMax5.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax5.TabIndex = 83;
        		this.textBoxMax5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax4
        		// 
        		this.textBoxMax4.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax4.Location = new System.Drawing.Point(53, 120);
        		this.textBoxMax4.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax4.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax4.Name = "textBoxMax4";
        		this.textBoxMax4.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax4.TabIndex = 81;
        		this.textBoxMax4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax3
        		// 
        		this.textBoxMax3.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax3.Location = new System.Drawing.Point(53, 85);
        		this.textBoxMax3.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax3.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax3.Name = "textBoxMax3";
        		this.textBoxMax3.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax3.TabIndex = 79;
        		this.textBoxMax3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax2
        		// 
        		this.textBoxMax2.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax2.Location = new System.Drawing.Point(53, 50);
        		this.textBoxMax2.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax2.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax2.Name = "textBoxMax2";
        		this.textBoxMax2.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax2.TabIndex = 77;
        		this.textBoxMax2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMax1
        		// 
        		this.textBoxMax1.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMax1.Location = new System.Drawing.Point(53, 15);
        		this.textBoxMax1.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax1.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMax1.Name = "textBoxMax1";
        		this.textBoxMax1.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMax1.TabIndex = 75;
        		this.textBoxMax1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMax_KeyPress);
        		this.textBoxMax1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMax_PreviewKeyDown);
        		// 
        		// textBoxMin12
        		// 
        		this.textBoxMin12.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin12.Location = new System.Drawing.Point(53, 385);
        		this.textBoxMin12.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin12.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin12.Name = "textBoxMin12";
        		this.textBoxMin12.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin12.TabIndex = 96;
        		this.textBoxMin12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin12.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin11
        		// 
        		this.textBoxMin11.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin11.Location = new System.Drawing.Point(53, 350);
        		this.textBoxMin11.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin11.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin11.Name = "textBoxMin11";
        		this.textBoxMin11.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin11.TabIndex = 94;
        		this.textBoxMin11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin11.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin10
        		// 
        		this.textBoxMin10.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin10.Location = new System.Drawing.Point(53, 315);
        		this.textBoxMin10.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin10.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin10.Name = "textBoxMin10";
        		this.textBoxMin10.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin10.TabIndex = 92;
        		this.textBoxMin10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin10.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin9
        		// 
        		this.textBoxMin9.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin9.Location = new System.Drawing.Point(53, 280);
        		this.textBoxMin9.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin9.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin9.Name = "textBoxMin9";
        		this.textBoxMin9.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin9.TabIndex = 90;
        		this.textBoxMin9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin9.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin8
        		// 
        		this.textBoxMin8.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin8.Location = new System.Drawing.Point(53, 245);
        		this.textBoxMin8.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin8.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin8.Name = "textBoxMin8";
        		this.textBoxMin8.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin8.TabIndex = 88;
        		this.textBoxMin8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin8.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin7
        		// 
        		this.textBoxMin7.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin7.Location = new System.Drawing.Point(53, 210);
        		this.textBoxMin7.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin7.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin7.Name = "textBoxMin7";
        		this.textBoxMin7.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin7.TabIndex = 86;
        		this.textBoxMin7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin7.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin6
        		// 
        		this.textBoxMin6.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin6.Location = new System.Drawing.Point(53, 175);
        		this.textBoxMin6.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin6.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin6.Name = "textBoxMin6";
        		this.textBoxMin6.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin6.TabIndex = 84;
        		this.textBoxMin6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin6.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin5
        		// 
        		this.textBoxMin5.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin5.Location = new System.Drawing.Point(53, 140);
        		this.textBoxMin5.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin5.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin5.Name = "textBoxMin5";
        		this.textBoxMin5.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin5.TabIndex = 82;
        		this.textBoxMin5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin4
        		// 
        		this.textBoxMin4.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin4.Location = new System.Drawing.Point(53, 105);
        		this.textBoxMin4.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin4.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin4.Name = "textBoxMin4";
        		this.textBoxMin4.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin4.TabIndex = 80;
        		this.textBoxMin4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin3
        		// 
        		this.textBoxMin3.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin3.Location = new System.Drawing.Point(53, 70);
        		this.textBoxMin3.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin3.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin3.Name = "textBoxMin3";
        		this.textBoxMin3.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin3.TabIndex = 78;
        		this.textBoxMin3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin2
        		// 
        		this.textBoxMin2.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin2.Location = new System.Drawing.Point(53, 35);
        		this.textBoxMin2.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin2.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin2.Name = "textBoxMin2";
        		this.textBoxMin2.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin2.TabIndex = 76;
        		this.textBoxMin2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// textBoxMin1
        		// 
        		this.textBoxMin1.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.textBoxMin1.Location = new System.Drawing.Point(53, 0);
        		this.textBoxMin1.MaximumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin1.MinimumSize = new System.Drawing.Size(70, 16);
        		this.textBoxMin1.Name = "textBoxMin1";
        		this.textBoxMin1.Size = new System.Drawing.Size(70, 16);
        		this.textBoxMin1.TabIndex = 74;
        		this.textBoxMin1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMin_KeyPress);
        		this.textBoxMin1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxMin_PreviewKeyDown);
        		// 
        		// buttonMidiSet12
        		// 
        		this.buttonMidiSet12.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet12.Location = new System.Drawing.Point(14, 385);
        		this.buttonMidiSet12.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet12.Name = "buttonMidiSet12";
        		this.buttonMidiSet12.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet12.TabIndex = 73;
        		this.buttonMidiSet12.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet12, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet12.UseVisualStyleBackColor = true;
        		this.buttonMidiSet12.Click += new System.EventHandler(this.buttonMidiSet12_Click);
        		// 
        		// label28
        		// 
        		this.label28.AutoSize = true;
        		this.label28.Location = new System.Drawing.Point(-3, 390);
        		this.label28.Name = "label28";
        		this.label28.Size = new System.Drawing.Size(21, 13);
        		this.label28.TabIndex = 72;
        		this.label28.Text = "12";
        		// 
        		// labelMidiValue12
        		// 
        		this.labelMidiValue12.AutoSize = true;
        		this.labelMidiValue12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiValue12.Location = new System.Drawing.Point(429, 397);
        		this.labelMidiValue12.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue12.Name = "labelMidiValue12";
        		this.labelMidiValue12.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue12.TabIndex = 71;
        		this.labelMidiValue12.Text = "2000";
        		this.labelMidiValue12.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent12
        		// 
        		this.labelMidiPercent12.AutoSize = true;
        		this.labelMidiPercent12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiPercent12.Location = new System.Drawing.Point(429, 385);
        		this.labelMidiPercent12.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent12.Name = "labelMidiPercent12";
        		this.labelMidiPercent12.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent12.TabIndex = 70;
        		this.labelMidiPercent12.Text = "50%";
        		this.labelMidiPercent12.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi12
        		// 
        		this.tbMidi12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.tbMidi12.LargeChange = 1024;
        		this.tbMidi12.Location = new System.Drawing.Point(130, 385);
        		this.tbMidi12.Maximum = 16383;
        		this.tbMidi12.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi12.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi12.Name = "tbMidi12";
        		this.tbMidi12.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi12.SmallChange = 128;
        		this.tbMidi12.TabIndex = 69;
        		this.tbMidi12.TickFrequency = 4096;
        		this.tbMidi12.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi12, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi12.Value = 8192;
        		this.tbMidi12.Scroll += new System.EventHandler(this.tbMidi12_Scroll);
        		// 
        		// buttonMidiSet11
        		// 
        		this.buttonMidiSet11.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet11.Location = new System.Drawing.Point(14, 350);
        		this.buttonMidiSet11.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet11.Name = "buttonMidiSet11";
        		this.buttonMidiSet11.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet11.TabIndex = 67;
        		this.buttonMidiSet11.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet11, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet11.UseVisualStyleBackColor = true;
        		this.buttonMidiSet11.Click += new System.EventHandler(this.buttonMidiSet11_Click);
        		// 
        		// label31
        		// 
        		this.label31.AutoSize = true;
        		this.label31.Location = new System.Drawing.Point(-3, 355);
        		this.label31.Name = "label31";
        		this.label31.Size = new System.Drawing.Size(21, 13);
        		this.label31.TabIndex = 66;
        		this.label31.Text = "11";
        		// 
        		// labelMidiValue11
        		// 
        		this.labelMidiValue11.AutoSize = true;
        		this.labelMidiValue11.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiValue11.Location = new System.Drawing.Point(429, 362);
        		this.labelMidiValue11.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue11.Name = "labelMidiValue11";
        		this.labelMidiValue11.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue11.TabIndex = 65;
        		this.labelMidiValue11.Text = "2000";
        		this.labelMidiValue11.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent11
        		// 
        		this.labelMidiPercent11.AutoSize = true;
        		this.labelMidiPercent11.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiPercent11.Location = new System.Drawing.Point(429, 350);
        		this.labelMidiPercent11.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent11.Name = "labelMidiPercent11";
        		this.labelMidiPercent11.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent11.TabIndex = 64;
        		this.labelMidiPercent11.Text = "50%";
        		this.labelMidiPercent11.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi11
        		// 
        		this.tbMidi11.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.tbMidi11.LargeChange = 1024;
        		this.tbMidi11.Location = new System.Drawing.Point(130, 350);
        		this.tbMidi11.Maximum = 16383;
        		this.tbMidi11.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi11.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi11.Name = "tbMidi11";
        		this.tbMidi11.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi11.SmallChange = 128;
        		this.tbMidi11.TabIndex = 63;
        		this.tbMidi11.TickFrequency = 4096;
        		this.tbMidi11.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi11, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi11.Value = 8192;
        		this.tbMidi11.Scroll += new System.EventHandler(this.tbMidi11_Scroll);
        		// 
        		// buttonMidiSet10
        		// 
        		this.buttonMidiSet10.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet10.Location = new System.Drawing.Point(14, 315);
        		this.buttonMidiSet10.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet10.Name = "buttonMidiSet10";
        		this.buttonMidiSet10.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet10.TabIndex = 61;
        		this.buttonMidiSet10.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet10, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet10.UseVisualStyleBackColor = true;
        		this.buttonMidiSet10.Click += new System.EventHandler(this.buttonMidiSet10_Click);
        		// 
        		// label34
        		// 
        		this.label34.AutoSize = true;
        		this.label34.Location = new System.Drawing.Point(-3, 320);
        		this.label34.Name = "label34";
        		this.label34.Size = new System.Drawing.Size(21, 13);
        		this.label34.TabIndex = 60;
        		this.label34.Text = "10";
        		// 
        		// labelMidiValue10
        		// 
        		this.labelMidiValue10.AutoSize = true;
        		this.labelMidiValue10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiValue10.Location = new System.Drawing.Point(429, 327);
        		this.labelMidiValue10.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue10.Name = "labelMidiValue10";
        		this.labelMidiValue10.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue10.TabIndex = 59;
        		this.labelMidiValue10.Text = "2000";
        		this.labelMidiValue10.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent10
        		// 
        		this.labelMidiPercent10.AutoSize = true;
        		this.labelMidiPercent10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiPercent10.Location = new System.Drawing.Point(429, 315);
        		this.labelMidiPercent10.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent10.Name = "labelMidiPercent10";
        		this.labelMidiPercent10.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent10.TabIndex = 58;
        		this.labelMidiPercent10.Text = "50%";
        		this.labelMidiPercent10.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi10
        		// 
        		this.tbMidi10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.tbMidi10.LargeChange = 1024;
        		this.tbMidi10.Location = new System.Drawing.Point(130, 315);
        		this.tbMidi10.Maximum = 16383;
        		this.tbMidi10.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi10.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi10.Name = "tbMidi10";
        		this.tbMidi10.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi10.SmallChange = 128;
        		this.tbMidi10.TabIndex = 57;
        		this.tbMidi10.TickFrequency = 4096;
        		this.tbMidi10.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi10, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi10.Value = 8192;
        		this.tbMidi10.Scroll += new System.EventHandler(this.tbMidi10_Scroll);
        		// 
        		// buttonMidiSet09
        		// 
        		this.buttonMidiSet09.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet09.Location = new System.Drawing.Point(14, 280);
        		this.buttonMidiSet09.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet09.Name = "buttonMidiSet09";
        		this.buttonMidiSet09.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet09.TabIndex = 55;
        		this.buttonMidiSet09.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet09, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet09.UseVisualStyleBackColor = true;
        		this.buttonMidiSet09.Click += new System.EventHandler(this.buttonMidiSet09_Click);
        		// 
        		// label37
        		// 
        		this.label37.AutoSize = true;
        		this.label37.Location = new System.Drawing.Point(-3, 285);
        		this.label37.Name = "label37";
        		this.label37.Size = new System.Drawing.Size(14, 13);
        		this.label37.TabIndex = 54;
        		this.label37.Text = "9";
        		// 
        		// labelMidiValue09
        		// 
        		this.labelMidiValue09.AutoSize = true;
        		this.labelMidiValue09.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiValue09.Location = new System.Drawing.Point(429, 292);
        		this.labelMidiValue09.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue09.Name = "labelMidiValue09";
        		this.labelMidiValue09.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue09.TabIndex = 53;
        		this.labelMidiValue09.Text = "2000";
        		this.labelMidiValue09.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent09
        		// 
        		this.labelMidiPercent09.AutoSize = true;
        		this.labelMidiPercent09.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiPercent09.Location = new System.Drawing.Point(429, 280);
        		this.labelMidiPercent09.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent09.Name = "labelMidiPercent09";
        		this.labelMidiPercent09.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent09.TabIndex = 52;
        		this.labelMidiPercent09.Text = "50%";
        		this.labelMidiPercent09.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi09
        		// 
        		this.tbMidi09.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.tbMidi09.LargeChange = 1024;
        		this.tbMidi09.Location = new System.Drawing.Point(130, 280);
        		this.tbMidi09.Maximum = 16383;
        		this.tbMidi09.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi09.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi09.Name = "tbMidi09";
        		this.tbMidi09.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi09.SmallChange = 128;
        		this.tbMidi09.TabIndex = 51;
        		this.tbMidi09.TickFrequency = 4096;
        		this.tbMidi09.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi09, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi09.Value = 8192;
        		this.tbMidi09.Scroll += new System.EventHandler(this.tbMidi09_Scroll);
        		// 
        		// buttonMidiSet08
        		// 
        		this.buttonMidiSet08.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet08.Location = new System.Drawing.Point(14, 245);
        		this.buttonMidiSet08.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet08.Name = "buttonMidiSet08";
        		this.buttonMidiSet08.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet08.TabIndex = 49;
        		this.buttonMidiSet08.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet08, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet08.UseVisualStyleBackColor = true;
        		this.buttonMidiSet08.Click += new System.EventHandler(this.buttonMidiSet08_Click);
        		// 
        		// label16
        		// 
        		this.label16.AutoSize = true;
        		this.label16.Location = new System.Drawing.Point(-3, 250);
        		this.label16.Name = "label16";
        		this.label16.Size = new System.Drawing.Size(14, 13);
        		this.label16.TabIndex = 48;
        		this.label16.Text = "8";
        		// 
        		// labelMidiValue08
        		// 
        		this.labelMidiValue08.AutoSize = true;
        		this.labelMidiValue08.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiValue08.Location = new System.Drawing.Point(429, 257);
        		this.labelMidiValue08.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue08.Name = "labelMidiValue08";
        		this.labelMidiValue08.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue08.TabIndex = 47;
        		this.labelMidiValue08.Text = "2000";
        		this.labelMidiValue08.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent08
        		// 
        		this.labelMidiPercent08.AutoSize = true;
        		this.labelMidiPercent08.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiPercent08.Location = new System.Drawing.Point(429, 245);
        		this.labelMidiPercent08.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent08.Name = "labelMidiPercent08";
        		this.labelMidiPercent08.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent08.TabIndex = 46;
        		this.labelMidiPercent08.Text = "50%";
        		this.labelMidiPercent08.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi08
        		// 
        		this.tbMidi08.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.tbMidi08.LargeChange = 1024;
        		this.tbMidi08.Location = new System.Drawing.Point(130, 245);
        		this.tbMidi08.Maximum = 16383;
        		this.tbMidi08.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi08.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi08.Name = "tbMidi08";
        		this.tbMidi08.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi08.SmallChange = 128;
        		this.tbMidi08.TabIndex = 45;
        		this.tbMidi08.TickFrequency = 4096;
        		this.tbMidi08.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi08, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi08.Value = 8192;
        		this.tbMidi08.Scroll += new System.EventHandler(this.tbMidi08_Scroll);
        		// 
        		// buttonMidiSet07
        		// 
        		this.buttonMidiSet07.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet07.Location = new System.Drawing.Point(14, 210);
        		this.buttonMidiSet07.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet07.Name = "buttonMidiSet07";
        		this.buttonMidiSet07.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet07.TabIndex = 43;
        		this.buttonMidiSet07.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet07, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet07.UseVisualStyleBackColor = true;
        		this.buttonMidiSet07.Click += new System.EventHandler(this.buttonMidiSet07_Click);
        		// 
        		// label19
        		// 
        		this.label19.AutoSize = true;
        		this.label19.Location = new System.Drawing.Point(-3, 215);
        		this.label19.Name = "label19";
        		this.label19.Size = new System.Drawing.Size(14, 13);
        		this.label19.TabIndex = 42;
        		this.label19.Text = "7";
        		// 
        		// labelMidiValue07
        		// 
        		this.labelMidiValue07.AutoSize = true;
        		this.labelMidiValue07.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiValue07.Location = new System.Drawing.Point(429, 222);
        		this.labelMidiValue07.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue07.Name = "labelMidiValue07";
        		this.labelMidiValue07.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue07.TabIndex = 41;
        		this.labelMidiValue07.Text = "2000";
        		this.labelMidiValue07.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent07
        		// 
        		this.labelMidiPercent07.AutoSize = true;
        		this.labelMidiPercent07.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiPercent07.Location = new System.Drawing.Point(429, 210);
        		this.labelMidiPercent07.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent07.Name = "labelMidiPercent07";
        		this.labelMidiPercent07.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent07.TabIndex = 40;
        		this.labelMidiPercent07.Text = "50%";
        		this.labelMidiPercent07.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi07
        		// 
        		this.tbMidi07.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.tbMidi07.LargeChange = 1024;
        		this.tbMidi07.Location = new System.Drawing.Point(130, 210);
        		this.tbMidi07.Maximum = 16383;
        		this.tbMidi07.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi07.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi07.Name = "tbMidi07";
        		this.tbMidi07.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi07.SmallChange = 128;
        		this.tbMidi07.TabIndex = 39;
        		this.tbMidi07.TickFrequency = 4096;
        		this.tbMidi07.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi07, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi07.Value = 8192;
        		this.tbMidi07.Scroll += new System.EventHandler(this.tbMidi07_Scroll);
        		// 
        		// buttonMidiSet06
        		// 
        		this.buttonMidiSet06.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet06.Location = new System.Drawing.Point(14, 175);
        		this.buttonMidiSet06.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet06.Name = "buttonMidiSet06";
        		this.buttonMidiSet06.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet06.TabIndex = 37;
        		this.buttonMidiSet06.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet06, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet06.UseVisualStyleBackColor = true;
        		this.buttonMidiSet06.Click += new System.EventHandler(this.buttonMidiSet06_Click);
        		// 
        		// label22
        		// 
        		this.label22.AutoSize = true;
        		this.label22.Location = new System.Drawing.Point(-3, 180);
        		this.label22.Name = "label22";
        		this.label22.Size = new System.Drawing.Size(14, 13);
        		this.label22.TabIndex = 36;
        		this.label22.Text = "6";
        		// 
        		// labelMidiValue06
        		// 
        		this.labelMidiValue06.AutoSize = true;
        		this.labelMidiValue06.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiValue06.Location = new System.Drawing.Point(429, 187);
        		this.labelMidiValue06.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue06.Name = "labelMidiValue06";
        		this.labelMidiValue06.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue06.TabIndex = 35;
        		this.labelMidiValue06.Text = "2000";
        		this.labelMidiValue06.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent06
        		// 
        		this.labelMidiPercent06.AutoSize = true;
        		this.labelMidiPercent06.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiPercent06.Location = new System.Drawing.Point(429, 175);
        		this.labelMidiPercent06.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent06.Name = "labelMidiPercent06";
        		this.labelMidiPercent06.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent06.TabIndex = 34;
        		this.labelMidiPercent06.Text = "50%";
        		this.labelMidiPercent06.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi06
        		// 
        		this.tbMidi06.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.tbMidi06.LargeChange = 1024;
        		this.tbMidi06.Location = new System.Drawing.Point(130, 175);
        		this.tbMidi06.Maximum = 16383;
        		this.tbMidi06.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi06.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi06.Name = "tbMidi06";
        		this.tbMidi06.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi06.SmallChange = 128;
        		this.tbMidi06.TabIndex = 33;
        		this.tbMidi06.TickFrequency = 4096;
        		this.tbMidi06.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi06, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi06.Value = 8192;
        		this.tbMidi06.Scroll += new System.EventHandler(this.tbMidi06_Scroll);
        		// 
        		// buttonMidiSet05
        		// 
        		this.buttonMidiSet05.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet05.Location = new System.Drawing.Point(14, 140);
        		this.buttonMidiSet05.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet05.Name = "buttonMidiSet05";
        		this.buttonMidiSet05.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet05.TabIndex = 31;
        		this.buttonMidiSet05.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet05, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet05.UseVisualStyleBackColor = true;
        		this.buttonMidiSet05.Click += new System.EventHandler(this.buttonMidiSet05_Click);
        		// 
        		// label25
        		// 
        		this.label25.AutoSize = true;
        		this.label25.Location = new System.Drawing.Point(-3, 145);
        		this.label25.Name = "label25";
        		this.label25.Size = new System.Drawing.Size(14, 13);
        		this.label25.TabIndex = 30;
        		this.label25.Text = "5";
        		// 
        		// labelMidiValue05
        		// 
        		this.labelMidiValue05.AutoSize = true;
        		this.labelMidiValue05.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiValue05.Location = new System.Drawing.Point(429, 152);
        		this.labelMidiValue05.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue05.Name = "labelMidiValue05";
        		this.labelMidiValue05.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue05.TabIndex = 29;
        		this.labelMidiValue05.Text = "2000";
        		this.labelMidiValue05.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent05
        		// 
        		this.labelMidiPercent05.AutoSize = true;
        		this.labelMidiPercent05.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiPercent05.Location = new System.Drawing.Point(429, 140);
        		this.labelMidiPercent05.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent05.Name = "labelMidiPercent05";
        		this.labelMidiPercent05.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent05.TabIndex = 28;
        		this.labelMidiPercent05.Text = "50%";
        		this.labelMidiPercent05.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi05
        		// 
        		this.tbMidi05.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.tbMidi05.LargeChange = 1024;
        		this.tbMidi05.Location = new System.Drawing.Point(130, 140);
        		this.tbMidi05.Maximum = 16383;
        		this.tbMidi05.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi05.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi05.Name = "tbMidi05";
        		this.tbMidi05.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi05.SmallChange = 128;
        		this.tbMidi05.TabIndex = 27;
        		this.tbMidi05.TickFrequency = 4096;
        		this.tbMidi05.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi05, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi05.Value = 8192;
        		this.tbMidi05.Scroll += new System.EventHandler(this.tbMidi05_Scroll);
        		// 
        		// buttonMidiSet04
        		// 
        		this.buttonMidiSet04.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet04.Location = new System.Drawing.Point(14, 105);
        		this.buttonMidiSet04.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet04.Name = "buttonMidiSet04";
        		this.buttonMidiSet04.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet04.TabIndex = 25;
        		this.buttonMidiSet04.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet04, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet04.UseVisualStyleBackColor = true;
        		this.buttonMidiSet04.Click += new System.EventHandler(this.buttonMidiSet04_Click);
        		// 
        		// label10
        		// 
        		this.label10.AutoSize = true;
        		this.label10.Location = new System.Drawing.Point(-3, 110);
        		this.label10.Name = "label10";
        		this.label10.Size = new System.Drawing.Size(14, 13);
        		this.label10.TabIndex = 24;
        		this.label10.Text = "4";
        		// 
        		// labelMidiValue04
        		// 
        		this.labelMidiValue04.AutoSize = true;
        		this.labelMidiValue04.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiValue04.Location = new System.Drawing.Point(429, 117);
        		this.labelMidiValue04.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue04.Name = "labelMidiValue04";
        		this.labelMidiValue04.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue04.TabIndex = 23;
        		this.labelMidiValue04.Text = "2000";
        		this.labelMidiValue04.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent04
        		// 
        		this.labelMidiPercent04.AutoSize = true;
        		this.labelMidiPercent04.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiPercent04.Location = new System.Drawing.Point(429, 105);
        		this.labelMidiPercent04.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent04.Name = "labelMidiPercent04";
        		this.labelMidiPercent04.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent04.TabIndex = 22;
        		this.labelMidiPercent04.Text = "50%";
        		this.labelMidiPercent04.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi04
        		// 
        		this.tbMidi04.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.tbMidi04.LargeChange = 1024;
        		this.tbMidi04.Location = new System.Drawing.Point(130, 105);
        		this.tbMidi04.Maximum = 16383;
        		this.tbMidi04.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi04.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi04.Name = "tbMidi04";
        		this.tbMidi04.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi04.SmallChange = 128;
        		this.tbMidi04.TabIndex = 21;
        		this.tbMidi04.TickFrequency = 4096;
        		this.tbMidi04.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi04, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi04.Value = 8192;
        		this.tbMidi04.Scroll += new System.EventHandler(this.tbMidi04_Scroll);
        		// 
        		// buttonMidiSet03
        		// 
        		this.buttonMidiSet03.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet03.Location = new System.Drawing.Point(14, 70);
        		this.buttonMidiSet03.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet03.Name = "buttonMidiSet03";
        		this.buttonMidiSet03.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet03.TabIndex = 19;
        		this.buttonMidiSet03.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet03, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet03.UseVisualStyleBackColor = true;
        		this.buttonMidiSet03.Click += new System.EventHandler(this.buttonMidiSet03_Click);
        		// 
        		// label13
        		// 
        		this.label13.AutoSize = true;
        		this.label13.Location = new System.Drawing.Point(-3, 75);
        		this.label13.Name = "label13";
        		this.label13.Size = new System.Drawing.Size(14, 13);
        		this.label13.TabIndex = 18;
        		this.label13.Text = "3";
        		// 
        		// labelMidiValue03
        		// 
        		this.labelMidiValue03.AutoSize = true;
        		this.labelMidiValue03.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiValue03.Location = new System.Drawing.Point(429, 82);
        		this.labelMidiValue03.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue03.Name = "labelMidiValue03";
        		this.labelMidiValue03.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue03.TabIndex = 17;
        		this.labelMidiValue03.Text = "2000";
        		this.labelMidiValue03.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent03
        		// 
        		this.labelMidiPercent03.AutoSize = true;
        		this.labelMidiPercent03.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiPercent03.Location = new System.Drawing.Point(429, 70);
        		this.labelMidiPercent03.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent03.Name = "labelMidiPercent03";
        		this.labelMidiPercent03.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent03.TabIndex = 16;
        		this.labelMidiPercent03.Text = "50%";
        		this.labelMidiPercent03.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi03
        		// 
        		this.tbMidi03.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.tbMidi03.LargeChange = 1024;
        		this.tbMidi03.Location = new System.Drawing.Point(130, 70);
        		this.tbMidi03.Maximum = 16383;
        		this.tbMidi03.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi03.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi03.Name = "tbMidi03";
        		this.tbMidi03.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi03.SmallChange = 128;
        		this.tbMidi03.TabIndex = 15;
        		this.tbMidi03.TickFrequency = 4096;
        		this.tbMidi03.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi03, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi03.Value = 8192;
        		this.tbMidi03.Scroll += new System.EventHandler(this.tbMidi03_Scroll);
        		// 
        		// buttonMidiSet02
        		// 
        		this.buttonMidiSet02.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.buttonMidiSet02.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet02.Location = new System.Drawing.Point(14, 35);
        		this.buttonMidiSet02.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet02.Name = "buttonMidiSet02";
        		this.buttonMidiSet02.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet02.TabIndex = 13;
        		this.buttonMidiSet02.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet02, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet02.UseVisualStyleBackColor = false;
        		this.buttonMidiSet02.Click += new System.EventHandler(this.buttonMidiSet02_Click);
        		// 
        		// label4
        		// 
        		this.label4.AutoSize = true;
        		this.label4.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.label4.Location = new System.Drawing.Point(-3, 40);
        		this.label4.Name = "label4";
        		this.label4.Size = new System.Drawing.Size(14, 13);
        		this.label4.TabIndex = 12;
        		this.label4.Text = "2";
        		// 
        		// labelMidiValue02
        		// 
        		this.labelMidiValue02.AutoSize = true;
        		this.labelMidiValue02.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiValue02.Location = new System.Drawing.Point(429, 47);
        		this.labelMidiValue02.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue02.Name = "labelMidiValue02";
        		this.labelMidiValue02.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue02.TabIndex = 11;
        		this.labelMidiValue02.Text = "2000";
        		this.labelMidiValue02.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent02
        		// 
        		this.labelMidiPercent02.AutoSize = true;
        		this.labelMidiPercent02.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.labelMidiPercent02.Location = new System.Drawing.Point(429, 35);
        		this.labelMidiPercent02.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent02.Name = "labelMidiPercent02";
        		this.labelMidiPercent02.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent02.TabIndex = 10;
        		this.labelMidiPercent02.Text = "50%";
        		this.labelMidiPercent02.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi02
        		// 
        		this.tbMidi02.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        		this.tbMidi02.LargeChange = 1024;
        		this.tbMidi02.Location = new System.Drawing.Point(130, 35);
        		this.tbMidi02.Maximum = 16383;
        		this.tbMidi02.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi02.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi02.Name = "tbMidi02";
        		this.tbMidi02.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi02.SmallChange = 128;
        		this.tbMidi02.TabIndex = 9;
        		this.tbMidi02.TickFrequency = 4096;
        		this.tbMidi02.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi02, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi02.Value = 8192;
        		this.tbMidi02.Scroll += new System.EventHandler(this.tbMidi02_Scroll);
        		// 
        		// buttonMidiSet01
        		// 
        		this.buttonMidiSet01.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMidiSet01.Location = new System.Drawing.Point(14, 0);
        		this.buttonMidiSet01.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonMidiSet01.Name = "buttonMidiSet01";
        		this.buttonMidiSet01.Size = new System.Drawing.Size(29, 17);
        		this.buttonMidiSet01.TabIndex = 7;
        		this.buttonMidiSet01.Text = "=>";
        		this.toolTip1.SetToolTip(this.buttonMidiSet01, "Only assign selected parameter (already assigned will be unassigned)");
        		this.buttonMidiSet01.UseVisualStyleBackColor = true;
        		this.buttonMidiSet01.Click += new System.EventHandler(this.buttonMidiSet01_Click);
        		// 
        		// label3
        		// 
        		this.label3.AutoSize = true;
        		this.label3.Location = new System.Drawing.Point(-3, 5);
        		this.label3.Name = "label3";
        		this.label3.Size = new System.Drawing.Size(14, 13);
        		this.label3.TabIndex = 6;
        		this.label3.Text = "1";
        		// 
        		// labelMidiValue01
        		// 
        		this.labelMidiValue01.AutoSize = true;
        		this.labelMidiValue01.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiValue01.Location = new System.Drawing.Point(429, 12);
        		this.labelMidiValue01.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiValue01.Name = "labelMidiValue01";
        		this.labelMidiValue01.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiValue01.TabIndex = 5;
        		this.labelMidiValue01.Text = "2000";
        		this.labelMidiValue01.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// labelMidiPercent01
        		// 
        		this.labelMidiPercent01.AutoSize = true;
        		this.labelMidiPercent01.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.labelMidiPercent01.Location = new System.Drawing.Point(429, 0);
        		this.labelMidiPercent01.MinimumSize = new System.Drawing.Size(38, 0);
        		this.labelMidiPercent01.Name = "labelMidiPercent01";
        		this.labelMidiPercent01.Size = new System.Drawing.Size(38, 13);
        		this.labelMidiPercent01.TabIndex = 4;
        		this.labelMidiPercent01.Text = "50%";
        		this.labelMidiPercent01.TextAlign = System.Drawing.ContentAlignment.TopRight;
        		// 
        		// tbMidi01
        		// 
        		this.tbMidi01.BackColor = System.Drawing.SystemColors.ActiveBorder;
        		this.tbMidi01.LargeChange = 1024;
        		this.tbMidi01.Location = new System.Drawing.Point(130, 0);
        		this.tbMidi01.Maximum = 16383;
        		this.tbMidi01.MaximumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi01.MinimumSize = new System.Drawing.Size(300, 25);
        		this.tbMidi01.Name = "tbMidi01";
        		this.tbMidi01.Size = new System.Drawing.Size(300, 25);
        		this.tbMidi01.SmallChange = 128;
        		this.tbMidi01.TabIndex = 1;
        		this.tbMidi01.TickFrequency = 4096;
        		this.tbMidi01.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
        		this.toolTip1.SetToolTip(this.tbMidi01, "Drag to change assigned parameter (range: min/max of each parameter)");
        		this.tbMidi01.Value = 8192;
        		this.tbMidi01.Scroll += new System.EventHandler(this.tbMidi01_Scroll);
        		// 
        		// tabPageTextures
        		// 
        		this.tabPageTextures.Controls.Add(this.buttonTextureAdd);
        		this.tabPageTextures.Controls.Add(this.listViewTextures);
        		this.tabPageTextures.Location = new System.Drawing.Point(4, 22);
        		this.tabPageTextures.Name = "tabPageTextures";
        		this.tabPageTextures.Size = new System.Drawing.Size(470, 423);
        		this.tabPageTextures.TabIndex = 1;
        		this.tabPageTextures.Text = "Textures";
        		this.tabPageTextures.UseVisualStyleBackColor = true;
        		// 
        		// buttonTextureAdd
        		// 
        		this.buttonTextureAdd.Location = new System.Drawing.Point(0, 400);
        		this.buttonTextureAdd.Name = "buttonTextureAdd";
        		this.buttonTextureAdd.Size = new System.Drawing.Size(75, 23);
        		this.buttonTextureAdd.TabIndex = 1;
        		this.buttonTextureAdd.Text = "Add...";
        		this.buttonTextureAdd.UseVisualStyleBackColor = true;
        		this.buttonTextureAdd.Click += new System.EventHandler(this.buttonTextureAdd_Click);
        		// 
        		// listViewTextures
        		// 
        		this.listViewTextures.GridLines = true;
        		this.listViewTextures.HideSelection = false;
        		this.listViewTextures.Location = new System.Drawing.Point(0, 0);
        		this.listViewTextures.MultiSelect = false;
        		this.listViewTextures.Name = "listViewTextures";
        		this.listViewTextures.Size = new System.Drawing.Size(470, 394);
        		this.listViewTextures.Sorting = System.Windows.Forms.SortOrder.Ascending;
        		this.listViewTextures.TabIndex = 0;
        		this.toolTip1.SetToolTip(this.listViewTextures, "Double-click to assign texture to selected parameter");
        		this.listViewTextures.UseCompatibleStateImageBehavior = false;
        		this.listViewTextures.ItemActivate += new System.EventHandler(this.listViewTextures_ItemActivate);
        		// 
        		// toolTip1.ToolTipIcon
        		// 
        		this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
        		// 
        		// toolTip1.ToolTipTitle
        		// 
        		this.toolTip1.ToolTipTitle = "Just so you know";
        		// 
        		// checkBoxSynced
        		// 
        		this.checkBoxSynced.Appearance = System.Windows.Forms.Appearance.Button;
        		this.checkBoxSynced.AutoSize = true;
        		this.checkBoxSynced.BackgroundImage = global::DemoEditor.Properties.Resources.synced;
        		this.checkBoxSynced.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        		this.checkBoxSynced.Checked = true;
        		this.checkBoxSynced.CheckState = System.Windows.Forms.CheckState.Checked;
        		this.checkBoxSynced.Location = new System.Drawing.Point(769, 430);
        		this.checkBoxSynced.MaximumSize = new System.Drawing.Size(20, 14);
        		this.checkBoxSynced.MinimumSize = new System.Drawing.Size(20, 14);
        		this.checkBoxSynced.Name = "checkBoxSynced";
        		this.checkBoxSynced.Size = new System.Drawing.Size(20, 14);
        		this.checkBoxSynced.TabIndex = 63;
        		this.toolTip1.SetToolTip(this.checkBoxSynced, "Unchecked: Do not update trackbar and spectrum in play mode (less jiggy rendering" +
        				")");
        		this.checkBoxSynced.UseVisualStyleBackColor = true;
        		// 
        		// buttonMute
        		// 
        		this.buttonMute.BackColor = System.Drawing.SystemColors.Control;
        		this.buttonMute.BackgroundImage = global::DemoEditor.Properties.Resources.soundoff;
        		this.buttonMute.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        		this.buttonMute.Font = new System.Drawing.Font("Bitstream Vera Sans", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonMute.Location = new System.Drawing.Point(653, 458);
        		this.buttonMute.Name = "buttonMute";
        		this.buttonMute.Size = new System.Drawing.Size(20, 20);
        		this.buttonMute.TabIndex = 22;
        		this.toolTip1.SetToolTip(this.buttonMute, "Enable/Disable sound (and sound-controlled parameters)");
        		this.buttonMute.UseVisualStyleBackColor = false;
        		this.buttonMute.Click += new System.EventHandler(this.buttonMute_Click);
        		// 
        		// buttonFaster
        		// 
        		this.buttonFaster.BackColor = System.Drawing.SystemColors.Control;
        		this.buttonFaster.BackgroundImage = global::DemoEditor.Properties.Resources.speedup;
        		this.buttonFaster.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        		this.buttonFaster.Font = new System.Drawing.Font("Bitstream Vera Sans", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonFaster.Location = new System.Drawing.Point(769, 458);
        		this.buttonFaster.Name = "buttonFaster";
        		this.buttonFaster.Size = new System.Drawing.Size(20, 20);
        		this.buttonFaster.TabIndex = 16;
        		this.toolTip1.SetToolTip(this.buttonFaster, "Run faster");
        		this.buttonFaster.UseVisualStyleBackColor = false;
        		this.buttonFaster.Click += new System.EventHandler(this.buttonFaster_Click);
        		// 
        		// cbRecord
        		// 
        		this.cbRecord.Appearance = System.Windows.Forms.Appearance.Button;
        		this.cbRecord.AutoSize = true;
        		this.cbRecord.BackgroundImage = global::DemoEditor.Properties.Resources.record;
        		this.cbRecord.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        		this.cbRecord.Location = new System.Drawing.Point(699, 458);
        		this.cbRecord.MaximumSize = new System.Drawing.Size(20, 20);
        		this.cbRecord.MinimumSize = new System.Drawing.Size(20, 20);
        		this.cbRecord.Name = "cbRecord";
        		this.cbRecord.Size = new System.Drawing.Size(20, 20);
        		this.cbRecord.TabIndex = 19;
        		this.toolTip1.SetToolTip(this.cbRecord, "Record MIDI parameters");
        		this.cbRecord.UseVisualStyleBackColor = true;
        		this.cbRecord.Click += new System.EventHandler(this.cbRecord_Click);
        		// 
        		// buttonToStart
        		// 
        		this.buttonToStart.BackColor = System.Drawing.SystemColors.Control;
        		this.buttonToStart.BackgroundImage = global::DemoEditor.Properties.Resources.tostart;
        		this.buttonToStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        		this.buttonToStart.Font = new System.Drawing.Font("Bitstream Vera Sans", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonToStart.Location = new System.Drawing.Point(676, 458);
        		this.buttonToStart.Name = "buttonToStart";
        		this.buttonToStart.Size = new System.Drawing.Size(20, 20);
        		this.buttonToStart.TabIndex = 17;
        		this.toolTip1.SetToolTip(this.buttonToStart, "Jump to start of loop");
        		this.buttonToStart.UseVisualStyleBackColor = false;
        		this.buttonToStart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonToStart_MouseDown);
        		// 
        		// buttonPlay
        		// 
        		this.buttonPlay.BackColor = System.Drawing.SystemColors.Control;
        		this.buttonPlay.BackgroundImage = global::DemoEditor.Properties.Resources.play;
        		this.buttonPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        		this.buttonPlay.Font = new System.Drawing.Font("Bitstream Vera Sans", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonPlay.Location = new System.Drawing.Point(722, 458);
        		this.buttonPlay.Margin = new System.Windows.Forms.Padding(0);
        		this.buttonPlay.Name = "buttonPlay";
        		this.buttonPlay.Size = new System.Drawing.Size(20, 20);
        		this.buttonPlay.TabIndex = 11;
        		this.toolTip1.SetToolTip(this.buttonPlay, "Play/Pause the demo");
        		this.buttonPlay.UseVisualStyleBackColor = false;
        		this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
        		// 
        		// buttonSlower
        		// 
        		this.buttonSlower.BackColor = System.Drawing.SystemColors.Control;
        		this.buttonSlower.BackgroundImage = global::DemoEditor.Properties.Resources.speeddown;
        		this.buttonSlower.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        		this.buttonSlower.Font = new System.Drawing.Font("Bitstream Vera Sans", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.buttonSlower.Location = new System.Drawing.Point(745, 458);
        		this.buttonSlower.Name = "buttonSlower";
        		this.buttonSlower.Size = new System.Drawing.Size(20, 20);
        		this.buttonSlower.TabIndex = 15;
        		this.toolTip1.SetToolTip(this.buttonSlower, "Run slower");
        		this.buttonSlower.UseVisualStyleBackColor = false;
        		this.buttonSlower.Click += new System.EventHandler(this.buttonSlower_Click);
        		// 
        		// listBoxFunctions
        		// 
        		this.listBoxFunctions.AllowDrop = true;
        		this.listBoxFunctions.Font = new System.Drawing.Font("Bitstream Vera Sans Mono", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.listBoxFunctions.FormattingEnabled = true;
        		this.listBoxFunctions.ItemHeight = 10;
        		this.listBoxFunctions.Location = new System.Drawing.Point(0, 0);
        		this.listBoxFunctions.Name = "listBoxFunctions";
        		this.listBoxFunctions.Size = new System.Drawing.Size(131, 364);
        		this.listBoxFunctions.TabIndex = 3;
        		this.toolTip1.SetToolTip(this.listBoxFunctions, "Drag any function into a part to add it");
        		this.listBoxFunctions.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.listBoxFunctions_GiveFeedback);
        		this.listBoxFunctions.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.listBoxFunctions_QueryContinueDrag);
        		this.listBoxFunctions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxFunctions_MouseDown);
        		// 
        		// listBoxTemplates
        		// 
        		this.listBoxTemplates.AllowDrop = true;
        		this.listBoxTemplates.Font = new System.Drawing.Font("Bitstream Vera Sans Mono", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.listBoxTemplates.FormattingEnabled = true;
        		this.listBoxTemplates.ItemHeight = 10;
        		this.listBoxTemplates.Location = new System.Drawing.Point(0, 0);
        		this.listBoxTemplates.Name = "listBoxTemplates";
        		this.listBoxTemplates.Size = new System.Drawing.Size(131, 364);
        		this.listBoxTemplates.TabIndex = 4;
        		this.toolTip1.SetToolTip(this.listBoxTemplates, "Drag any template into a part to add it");
        		this.listBoxTemplates.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.listBoxTemplates_GiveFeedback);
        		this.listBoxTemplates.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.listBoxTemplates_QueryContinueDrag);
        		this.listBoxTemplates.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxTemplates_MouseDown);
        		// 
        		// label7
        		// 
        		this.label7.AutoSize = true;
        		this.label7.Location = new System.Drawing.Point(245, 209);
        		this.label7.Name = "label7";
        		this.label7.Size = new System.Drawing.Size(188, 13);
        		this.label7.TabIndex = 0;
        		this.label7.Text = "Drag Render output here to dock";
        		// 
        		// demoPanel
        		// 
        		this.demoPanel.Controls.Add(this.label7);
        		this.demoPanel.Location = new System.Drawing.Point(0, 32);
        		this.demoPanel.Name = "demoPanel";
        		this.demoPanel.Size = new System.Drawing.Size(649, 446);
        		this.demoPanel.TabIndex = 10;
        		// 
        		// pictureBox1
        		// 
        		this.pictureBox1.ContextMenuStrip = this.contextMenuStripPart;
        		this.pictureBox1.Location = new System.Drawing.Point(0, 484);
        		this.pictureBox1.Name = "pictureBox1";
        		this.pictureBox1.Size = new System.Drawing.Size(1259, 458);
        		this.pictureBox1.TabIndex = 0;
        		this.pictureBox1.TabStop = false;
        		this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
        		this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
        		this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
        		this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
        		// 
        		// tabControl2
        		// 
        		this.tabControl2.Controls.Add(this.tabPage1);
        		this.tabControl2.Controls.Add(this.tabPage2);
        		this.tabControl2.Font = new System.Drawing.Font("Bitstream Vera Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.tabControl2.Location = new System.Drawing.Point(653, 32);
        		this.tabControl2.Name = "tabControl2";
        		this.tabControl2.SelectedIndex = 0;
        		this.tabControl2.Size = new System.Drawing.Size(139, 395);
        		this.tabControl2.TabIndex = 64;
        		// 
        		// tabPage1
        		// 
        		this.tabPage1.Controls.Add(this.listBoxFunctions);
        		this.tabPage1.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.tabPage1.Location = new System.Drawing.Point(4, 19);
        		this.tabPage1.Name = "tabPage1";
        		this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        		this.tabPage1.Size = new System.Drawing.Size(131, 372);
        		this.tabPage1.TabIndex = 0;
        		this.tabPage1.Text = "Functions";
        		this.tabPage1.UseVisualStyleBackColor = true;
        		// 
        		// tabPage2
        		// 
        		this.tabPage2.Controls.Add(this.listBoxTemplates);
        		this.tabPage2.Font = new System.Drawing.Font("Bitstream Vera Sans", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.tabPage2.Location = new System.Drawing.Point(4, 19);
        		this.tabPage2.Name = "tabPage2";
        		this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
        		this.tabPage2.Size = new System.Drawing.Size(131, 372);
        		this.tabPage2.TabIndex = 1;
        		this.tabPage2.Text = "Templates";
        		this.tabPage2.UseVisualStyleBackColor = true;
        		// 
        		// Form1
        		// 
        		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        		this.AutoSize = true;
        		this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        		this.ClientSize = new System.Drawing.Size(1284, 993);
        		this.Controls.Add(this.tabControl2);
        		this.Controls.Add(this.checkBoxSynced);
        		this.Controls.Add(this.tabControl1);
        		this.Controls.Add(this.label2);
        		this.Controls.Add(this.label1);
        		this.Controls.Add(this.buttonMute);
        		this.Controls.Add(this.labelTime);
        		this.Controls.Add(this.demoPanel);
        		this.Controls.Add(this.statusStrip1);
        		this.Controls.Add(this.labelFPS);
        		this.Controls.Add(this.vScrollBar2);
        		this.Controls.Add(this.labelSpeed);
        		this.Controls.Add(this.hScrollBar2);
        		this.Controls.Add(this.vScrollBar1);
        		this.Controls.Add(this.buttonFaster);
        		this.Controls.Add(this.cbRecord);
        		this.Controls.Add(this.hScrollBar1);
        		this.Controls.Add(this.pictureBox1);
        		this.Controls.Add(this.buttonToStart);
        		this.Controls.Add(this.menuStrip1);
        		this.Controls.Add(this.buttonPlay);
        		this.Controls.Add(this.buttonSlower);
        		this.DoubleBuffered = true;
        		this.Font = new System.Drawing.Font("Bitstream Vera Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        		this.KeyPreview = true;
        		this.MainMenuStrip = this.menuStrip1;
        		this.MinimumSize = new System.Drawing.Size(0, 1018);
        		this.Name = "Form1";
        		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        		this.Text = "FentaLix DemoEditor v3.0";
        		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
        		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
        		this.Load += new System.EventHandler(this.Form1_Load);
        		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
        		this.contextMenuStripPart.ResumeLayout(false);
        		this.menuStrip1.ResumeLayout(false);
        		this.menuStrip1.PerformLayout();
        		this.statusStrip1.ResumeLayout(false);
        		this.statusStrip1.PerformLayout();
        		this.contextMenuStripFunction.ResumeLayout(false);
        		this.contextMenuStripParameter.ResumeLayout(false);
        		this.tabControl1.ResumeLayout(false);
        		this.tabPageSound.ResumeLayout(false);
        		this.tabPageSound.PerformLayout();
        		((System.ComponentModel.ISupportInitialize)(this.trackBarFalldown)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpectrum)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxFilter)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxTrigger)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxLevel)).EndInit();
        		this.tabPageLinear.ResumeLayout(false);
        		this.tabPageLinear.PerformLayout();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxLinear)).EndInit();
        		this.tabPageSine.ResumeLayout(false);
        		this.tabPageSine.PerformLayout();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBoxSine)).EndInit();
        		this.tabPageMidi.ResumeLayout(false);
        		this.tabPageMidi.PerformLayout();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi12)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi11)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi10)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi09)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi08)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi07)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi06)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi05)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi04)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi03)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi02)).EndInit();
        		((System.ComponentModel.ISupportInitialize)(this.tbMidi01)).EndInit();
        		this.tabPageTextures.ResumeLayout(false);
        		this.demoPanel.ResumeLayout(false);
        		this.demoPanel.PerformLayout();
        		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        		this.tabControl2.ResumeLayout(false);
        		this.tabPage1.ResumeLayout(false);
        		this.tabPage2.ResumeLayout(false);
        		this.ResumeLayout(false);
        		this.PerformLayout();
        	}
    }
}

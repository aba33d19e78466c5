using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DemoEditor.Dialogs;

using System.Xml;
using System.Xml.Serialization;

using SlimDX.Direct3D9;
using SlimDX;


namespace DemoEditor
{
	public partial class Form1 : Form
	{
		//========================================================================

		[XmlRoot("MySaveFormat")]
		public class MyMainContainer
		{
			/// <summary>
			/// The root and element names are what saved project files contain. If one is renamed,
			/// files written with the old name still load, but that field is left unset because
			/// XmlSerializer skips elements it does not recognise. These fields are public because
			/// XmlSerializer only reads and writes public members.
			/// </summary>
			[XmlElement("RootPart", Order = 1)]
			public Part rootPart;

			[XmlArray("TemplateList", Order = 2)]
			[XmlArrayItem("TemplatePart", typeof(Part))]
			public List<Part> templatePartList;

			/// <summary>
			/// Order fixes the sequence of these elements in the saved XML. XmlSerializer refuses a
			/// class where only some members carry Order, so any new serialized field in this class
			/// needs an Order value too.
			/// </summary>
			[XmlArray("MultiUseFunctionList", Order = 3)]	// e.g. curves
			[XmlArrayItem("MultiUseFunction", typeof(MultiUseFunction))]
			public List<MultiUseFunction> multiUseFunctionList;
		}

		//========================================================================

		private const int DRAG_LEFT = 1;
		/// <summary>
		/// Together with DRAG_LEFT, each DRAG_ value is a separate bit, so several can be or-ed
		/// into one int and tested with a mask. For example, DRAG_LEFT | DRAG_TOP gives 9, and 9
		/// &amp; DRAG_BOTTOM is 0. A new flag must take the next free bit (16), not 5 or 9.
		/// </summary>
		private const int DRAG_RIGHT = 2;
		private const int DRAG_BOTTOM = 4;
		private const int DRAG_TOP = 8;

		// MOVE_PART is used for drag&drop as well as for jumping to part in watch window
		private const int MM_NOTHING = 0;
		private const int MM_MOVE_PART = 1;
		private const int MM_SELECT_PARTS = 2;
		private const int MM_MOVE_INSIDE_PART = 3;
		private const int MM_LENGTH_PART = 4;
		private const int MM_SET_POSITION = 5;
		private const int MM_CREATE_PART = 6;
		/// <summary>
		/// A new mode must use an unused number, because mouseMode distinguishes modes only by
		/// value.
		/// </summary>
		private const int MM_PAN_TRACKBAR = 7;

		#region Controls

		/// <summary>
		/// Container for the form's non-control components. It is released in Dispose below.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNew;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemQuit;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectNone;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreatePart;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCut;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPaste;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEnabled;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRename;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemColor;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSpeed;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSnapStartlength;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSnapStart;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSnapLength;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFitInGap;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.HScrollBar hScrollBar2;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripPart;
		private System.Windows.Forms.ToolStripMenuItem enabledToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem colorToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem speedToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem snapStartLengthToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem fitInGapToolStripMenuItem1;
		private System.Windows.Forms.VScrollBar vScrollBar2;
		private System.Windows.Forms.Timer timerSuperStylor;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSuperStylor;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImportFunctions;
		private System.Windows.Forms.Timer timerToolTip;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showhideLogToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem makeLogActiveToolStripMenuItem;
		private System.Windows.Forms.Button buttonPlay;
		private System.Windows.Forms.Timer timerDemo;
		private System.Windows.Forms.Button buttonSlower;
		private System.Windows.Forms.Button buttonFaster;
		private System.Windows.Forms.Button buttonToStart;
		private System.Windows.Forms.Label labelSpeed;
		private System.Windows.Forms.CheckBox cbRecord;
		private System.Windows.Forms.Timer timerRender;
		private System.Windows.Forms.Timer timerUpdateGUI;
		private System.Windows.Forms.ToolStripMenuItem toolStripLooping;
		private System.Windows.Forms.ToolStripMenuItem dumpPartsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMusic;
		private System.Windows.Forms.ToolStripMenuItem callInitPartsToolStripMenuItem;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Label labelFPS;
		private System.Windows.Forms.Button buttonMute;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripFunction;
		private System.Windows.Forms.ToolStripMenuItem fctDeleteToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripParameter;
		private System.Windows.Forms.ToolStripMenuItem parUnboundToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem partFoldUnfoldToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fctFoldUnfoldToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuPaste;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageSound;
		private System.Windows.Forms.PictureBox pictureBoxSpectrum;
		private System.Windows.Forms.Button buttonLevelAuto;
		private System.Windows.Forms.Label labelNameFilter;
		private System.Windows.Forms.PictureBox pictureBoxFilter;
		private System.Windows.Forms.Label labelNameTrigger;
		private System.Windows.Forms.Label labelNameLevel;
		private System.Windows.Forms.PictureBox pictureBoxTrigger;
		private System.Windows.Forms.PictureBox pictureBoxLevel;
		private System.Windows.Forms.Label labelLength;
		private System.Windows.Forms.Label labelLengthText;
		private System.Windows.Forms.Label labelTopText;
		private System.Windows.Forms.Label labelBottomText;
		private System.Windows.Forms.Label labelRightText;
		private System.Windows.Forms.Label labelLeftText;
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.Label labelBottom;
		private System.Windows.Forms.Label labelRight;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.Label label20000;
		private System.Windows.Forms.Label label15000;
		private System.Windows.Forms.Label label200;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label10000;
		private System.Windows.Forms.Label label5000;
		private System.Windows.Forms.Label label2000;
		private System.Windows.Forms.Label label500;
		private System.Windows.Forms.Label label1000;
		private System.Windows.Forms.Label label100;
		private System.Windows.Forms.TabPage tabPageMidi;
		private System.Windows.Forms.TabPage tabPageTextures;
		private System.Windows.Forms.TabPage tabPageSine;
		private System.Windows.Forms.PictureBox pictureBoxSine;
		private System.Windows.Forms.Label labelAmplitude;
		private System.Windows.Forms.Label labelOffset;
		private System.Windows.Forms.TextBox tbPhase;
		private System.Windows.Forms.Label labelPhase;
		private System.Windows.Forms.TextBox tbOffset;
		private System.Windows.Forms.Label labelPeriod;
		private System.Windows.Forms.TextBox tbAmplitude;
		private System.Windows.Forms.TextBox tbPeriod;
		/// <summary>
		/// The MIDI tab has twelve matching slots. Each has a trackbar, percent label, value label
		/// and set button sharing the same two-digit suffix (01 to 12). When adding or rewiring a
		/// slot, all four must stay on the same number.
		/// </summary>
		private System.Windows.Forms.Label labelMidiPercent01;
		private System.Windows.Forms.TrackBar tbMidi01;
		private System.Windows.Forms.Label labelMidiValue01;
		private System.Windows.Forms.Button buttonMidiSet01;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonMidiSet08;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label labelMidiValue08;
		private System.Windows.Forms.Label labelMidiPercent08;
		private System.Windows.Forms.TrackBar tbMidi08;
		private System.Windows.Forms.Button buttonMidiSet07;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label labelMidiValue07;
		private System.Windows.Forms.Label labelMidiPercent07;
		private System.Windows.Forms.TrackBar tbMidi07;
		private System.Windows.Forms.Button buttonMidiSet06;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label labelMidiValue06;
		private System.Windows.Forms.Label labelMidiPercent06;
		private System.Windows.Forms.TrackBar tbMidi06;
		private System.Windows.Forms.Button buttonMidiSet05;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label labelMidiValue05;
		private System.Windows.Forms.Label labelMidiPercent05;
		private System.Windows.Forms.TrackBar tbMidi05;
		private System.Windows.Forms.Button buttonMidiSet04;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label labelMidiValue04;
		private System.Windows.Forms.Label labelMidiPercent04;
		private System.Windows.Forms.TrackBar tbMidi04;
		private System.Windows.Forms.Button buttonMidiSet03;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label labelMidiValue03;
		private System.Windows.Forms.Label labelMidiPercent03;
		private System.Windows.Forms.TrackBar tbMidi03;
		private System.Windows.Forms.Button buttonMidiSet02;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelMidiValue02;
		private System.Windows.Forms.Label labelMidiPercent02;
		private System.Windows.Forms.TrackBar tbMidi02;
		private System.Windows.Forms.Button buttonMidiSet12;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label labelMidiValue12;
		private System.Windows.Forms.Label labelMidiPercent12;
		private System.Windows.Forms.TrackBar tbMidi12;
		private System.Windows.Forms.Button buttonMidiSet11;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label labelMidiValue11;
		private System.Windows.Forms.Label labelMidiPercent11;
		private System.Windows.Forms.TrackBar tbMidi11;
		private System.Windows.Forms.Button buttonMidiSet10;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label labelMidiValue10;
		private System.Windows.Forms.Label labelMidiPercent10;
		private System.Windows.Forms.TrackBar tbMidi10;
		private System.Windows.Forms.Button buttonMidiSet09;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label labelMidiValue09;
		private System.Windows.Forms.Label labelMidiPercent09;
		private System.Windows.Forms.TrackBar tbMidi09;
		private System.Windows.Forms.TabPage tabPageLinear;
		private System.Windows.Forms.PictureBox pictureBoxLinear;
		private System.Windows.Forms.Label labelLinearBottom;
		private System.Windows.Forms.Label labelLinearTop;
		private System.Windows.Forms.Button buttonUseMinMax;
		private System.Windows.Forms.Button buttonUseAlign;
		private System.Windows.Forms.Button buttonChangeLinearType;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox cbInverse;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TrackBar trackBarFalldown;
		private System.Windows.Forms.ListView listViewTextures;
		private System.Windows.Forms.CheckBox checkBoxSynced;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button buttonTextureAdd;
		private System.Windows.Forms.ToolStripMenuItem reloadHLSLEffectsToolStripMenuItem;
		private System.Windows.Forms.TextBox textBoxSoundFactor;
		private System.Windows.Forms.TextBox textBoxSoundOffset;
		private System.Windows.Forms.ToolStripMenuItem snapStartToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem snapLengthToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem toolStripGenerateRelease;
		private System.Windows.Forms.ToolStripMenuItem reload3DSScenesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reloadTexturesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setMinmaxToolStripMenuItem;
		/// <summary>
		/// The min/max boxes number their slots 1 to 12 without a leading zero. textBoxMin3 and
		/// textBoxMax3 belong to the same slot as tbMidi03 and labelParam3.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxMin1;
		private System.Windows.Forms.TextBox textBoxMin12;
		private System.Windows.Forms.TextBox textBoxMin11;
		private System.Windows.Forms.TextBox textBoxMin10;
		private System.Windows.Forms.TextBox textBoxMin9;
		private System.Windows.Forms.TextBox textBoxMin8;
		private System.Windows.Forms.TextBox textBoxMin7;
		private System.Windows.Forms.TextBox textBoxMin6;
		private System.Windows.Forms.TextBox textBoxMin5;
		private System.Windows.Forms.TextBox textBoxMin4;
		private System.Windows.Forms.TextBox textBoxMin3;
		private System.Windows.Forms.TextBox textBoxMin2;
		private System.Windows.Forms.TextBox textBoxMax12;
		private System.Windows.Forms.TextBox textBoxMax11;
		private System.Windows.Forms.TextBox textBoxMax10;
		private System.Windows.Forms.TextBox textBoxMax9;
		private System.Windows.Forms.TextBox textBoxMax8;
		private System.Windows.Forms.TextBox textBoxMax7;
		private System.Windows.Forms.TextBox textBoxMax6;
		private System.Windows.Forms.TextBox textBoxMax5;
		private System.Windows.Forms.TextBox textBoxMax4;
		private System.Windows.Forms.TextBox textBoxMax3;
		private System.Windows.Forms.TextBox textBoxMax2;
		private System.Windows.Forms.TextBox textBoxMax1;
		private System.Windows.Forms.Label labelParam1;
		private System.Windows.Forms.Label labelParam12;
		private System.Windows.Forms.Label labelParam10;
		private System.Windows.Forms.Label labelParam8;
		private System.Windows.Forms.Label labelParam6;
		private System.Windows.Forms.Label labelParam4;
		private System.Windows.Forms.Label labelParam2;
		private System.Windows.Forms.Label labelParam11;
		private System.Windows.Forms.Label labelParam9;
		private System.Windows.Forms.Label labelParam7;
		private System.Windows.Forms.Label labelParam5;
		private System.Windows.Forms.Label labelParam3;
		private System.Windows.Forms.ToolStripMenuItem setTicksToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hideUnboundParametersToolStripMenuItem;
		private System.Windows.Forms.Button buttonShowData;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel demoPanel;
		private System.Windows.Forms.ToolStripMenuItem useReferenceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem splitPartHereToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem mergeSelectedPartsToolStripMenuItem;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.ListBox listBoxFunctions;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ListBox listBoxTemplates;
		private System.Windows.Forms.ToolStripMenuItem addToTemplateLibraryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem undoReferenceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resetLinearsplinePointsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toggleHiddenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setSampleHoldTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem noneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sampleHoldToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem restartToolStripMenuItem;
		private TrackBar tb;

		#endregion

		private int lastMouseX = 0;
		private int lastMouseY = 0;
		private bool mouseDown = false;
		/// <summary>
		/// Holds exactly one MM_ code at a time and starts idle at MM_NOTHING. The MM_ codes are
		/// sequential numbers, not bits, so they are compared for equality and never combined.
		/// </summary>
		private int mouseMode = MM_NOTHING;
		private float mouseDiffX = 0.0f;
		private float mouseDiffY = 0.0f;


		// required for MM_PAN_TRACKBAR (hold left mouse button at the border of timetrack)
		private bool allowUpdateGUI = true;

		//========================================================================
		// Playing, Recording

		private bool playing = false;
		private bool recording = false;


		private float allLastMouseX;
		private float allLastMouseY;
		private int currentMouseX;
		private int currentMouseY;
		private Part clickedPart;

		private int superStyler = 0;
		private float superStylerAngle = 0.0f;

		// drag&drop container index
		int draggedIndex = -1;


		/// <summary>
		/// Static, so every Form1 instance shares this name. It keeps its value when one form is
		/// closed and another is opened in the same process.
		/// </summary>
		private static string lastAddedFctName = "";

		private float triggeredLevel = 1.0f;

		private float lastSumLevel;			// for autoswitch



		//========================================================================


		// selecting multiple parts
		private bool blockMouseClicks = false;

		private Graphics gtb;
		private float selectRectLeft = 0;
		private float selectRectTop = 0;
		private float selectRectWidth = 0;
		private float selectRectHeight = 0;

		int playingShowCount = 0;

		//========================================================================

		private Sound mySound = null;

		//========================================================================

		Parameter selectedParam = null;

		Part foundPart = null;

		int renderPauseCount = 0;

		private TemplateLibrary templateLibrary = new TemplateLibrary();

		/// <summary>
		/// The function library, in the same order as listBoxFunctions.Items, so a list index picks
		/// its function.
		/// </summary>
		private List<Function> fctLibrary = new List<Function>();

		/// <summary>
		/// The names start empty, not null: Save tests thisFilename against "" and saveFile writes
		/// all four strings.
		/// </summary>
		private string thisFilename = "";
		private string exeFilename = "";
		private string fctFilename = "";
		private string musicFilename = "";

		private float playSpeed = 1;
		// buttonMute starts on the soundoff image, so the editor starts muted
		private bool muting = true;

		// the parameter last loaded into the tabs by updateGUI
		private Parameter takenParam = null;
		// the factor vScrollBar2 has applied to the Configuration row heights
		private float verticalZoom = 1;



		#region Sound dialog


		System.Drawing.Graphics gSpectrum;
		System.Drawing.Graphics gLevel;
		System.Drawing.Graphics gFilter;
		System.Drawing.Graphics gTrigger;

		int leftIndex;
		int rightIndex;
		float bottomLevel;
		float topLevel;

		int dragging;

		bool isSoundDialogEnabled = false;

		bool buttonLevelDown = false;

		bool autoSettingsDone = false;

		// set by setSoundEnabled, which must run before the first renderSpectrum
		Color colBackground;
		Color colSpectrum;
		Color colLevelLine;
		Color colFreqLine;

		float fallDownTime;

		#endregion

		//====================================================================================

		#region sine dialog

		float amplitude = 0.0f;
		float phase = 0.0f;
		float offset = 0.0f;
		float period = 0.0f;

		#endregion

		private System.Drawing.Graphics myGSine;
		private System.Drawing.Graphics myGLinear;

		//====================================================================================

		#region Construction and shared state

		/// <summary>
		/// Creates everything the handlers and timers use before the first timer tick: the log
		/// window, the TrackBar in editor mode (with MIDI), the Render output window with the
		/// DirectX start-up on its panel, the sound, the Textures tab's list and the Graphics of
		/// the tab pictures. The Render output window is shown in Form1_Load.
		/// </summary>
		public Form1(string[] args)
		{
			InitializeComponent();
			picBox = pictureBox1;
			myStatus = toolStripStatusLabel1;
			myLogWindow = new LogWindow();
			verboseBox = myLogWindow.TextBox1;
			// Only this constructor creates MIDI in editor mode. The Owner must be this form,
			// because the TrackBar and the Render output window cast it to Form1.
			tb = new TrackBar(null, args);
			tb.Owner = this;
			// The DX engine must exist before the window is shown: its SizeChanged handler reads
			// DxEngine, and timerRender stops for good if DxEngine is null.
			demoWindow = new DemoWindow(tb);
			// Manual keeps the place its Load reads from window_default.setting (Mono would move
			// it to a default place after Load).
			demoWindow.StartPosition = FormStartPosition.Manual;
			tb.startUpDX(demoWindow.DemoPanel);
			mySound = new Sound("");
			Helper.textureManager.ListView = listViewTextures;
			gSpectrum = createPictureGraphics(pictureBoxSpectrum);
			gLevel = createPictureGraphics(pictureBoxLevel);
			gTrigger = createPictureGraphics(pictureBoxTrigger);
			gFilter = createPictureGraphics(pictureBoxFilter);
			myGSine = createPictureGraphics(pictureBoxSine);
			myGLinear = createPictureGraphics(pictureBoxLinear);
			// sets the spectrum colours too
			setSoundEnabled(false);
			setSineEnabled(false);
			fctFoldUnfoldToolStripMenuItem1.Click += new EventHandler(fctFoldUnfoldToolStripMenuItem1_Click);
			// The drags from the function and template lists end in their QueryContinueDrag, which
			// only sees a Drop when the timeline accepts it.
			pictureBox1.AllowDrop = true;
			pictureBox1.DragOver += new DragEventHandler(pictureBox1_DragOver);
		}

		/// <summary>
		/// Gives the picture box a bitmap of its own size to draw on.
		/// </summary>
		private static Graphics createPictureGraphics(PictureBox pictureBox)
		{
			pictureBox.Image = new Bitmap(pictureBox.Width, pictureBox.Height);
			return Graphics.FromImage(pictureBox.Image);
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// Showing it loads its saved place, and it docks into demoPanel when that place is
			// near the panel.
			demoWindow.Show(this);
		}

		public Sound MySound
		{
			get { return mySound; }
		}

		/// <summary>
		/// The panel the Render output window docks into.
		/// </summary>
		public Panel DemoPanel
		{
			get { return demoPanel; }
		}

		/// <summary>
		/// Null until the editor form has been created.
		/// </summary>
		public static LogWindow LogWindow
		{
			get { return myLogWindow; }
		}

		/// <summary>
		/// Repaints the timeline unless updates are blocked (while playing unsynced). A newly
		/// selected parameter is first loaded into the tabs. Loading sets the controls, whose
		/// change handlers then find no selected parameter to write into, and updates are blocked
		/// meanwhile, since takeParameter's updateGraphicsLinear calls back here.
		/// </summary>
		private void updateGUI()
		{
			if (!allowUpdateGUI)
			{
				return;
			}
			if (selectedParam != takenParam)
			{
				takenParam = selectedParam;
				setSoundEnabled(selectedParam != null);
				setSineEnabled(selectedParam != null);
				allowUpdateGUI = false;
				selectedParam = null;
				takeParameter(takenParam);
				selectedParam = takenParam;
				allowUpdateGUI = true;
			}
			pictureBox1.Invalidate();
		}

		/// <summary>
		/// Asks whether to save first. Returns false when the user cancels, or when Save As was
		/// cancelled after choosing Yes.
		/// </summary>
		private bool checkForChanges()
		{
			DialogResult res = MessageBox.Show("Save the current project first?", "FentaLix DemoEditor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (res == DialogResult.Cancel)
			{
				return false;
			}
			if (res == DialogResult.Yes)
			{
				toolStripMenuItemSave_Click(this, EventArgs.Empty);
				return thisFilename != "";
			}
			return true;
		}

		#endregion

		//====================================================================================

		#region Sine and sound dialog values

		// The setters write the text boxes; tbSine_KeyUp writes the fields directly, so a box is
		// not rewritten while the user types.
		public float Amplitude
		{
			get { return amplitude; }
			set { amplitude = value; tbAmplitude.Text = "" + value; }
		}

		public float Phase
		{
			get { return phase; }
			set { phase = value; tbPhase.Text = "" + value; }
		}

		public float Offset
		{
			get { return offset; }
			set { offset = value; tbOffset.Text = "" + value; }
		}

		public float Period
		{
			get { return period; }
			set { period = value; tbPeriod.Text = "" + value; }
		}

		// The four band setters update their label and store the value in the selected parameter;
		// nothing else saves spectrum edits to it.
		public int LeftIndex
		{
			get { return leftIndex; }
			set
			{
				leftIndex = value;
				labelLeft.Text = getFrequencyText(value);
				if (selectedParam != null)
				{
					selectedParam.ValSoundLeftIndex = value;
				}
			}
		}

		public int RightIndex
		{
			get { return rightIndex; }
			set
			{
				rightIndex = value;
				labelRight.Text = getFrequencyText(value);
				if (selectedParam != null)
				{
					selectedParam.ValSoundRightIndex = value;
				}
			}
		}

		public float BottomLevel
		{
			get { return bottomLevel; }
			set
			{
				bottomLevel = value;
				labelBottom.Text = value.ToString("0.00");
				if (selectedParam != null)
				{
					selectedParam.ValSoundBottomLevel = value;
				}
			}
		}

		/// <summary>
		/// Declared new, because Form.TopLevel is a bool.
		/// </summary>
		public new float TopLevel
		{
			get { return topLevel; }
			set
			{
				topLevel = value;
				labelTop.Text = value.ToString("0.00");
				if (selectedParam != null)
				{
					selectedParam.ValSoundTopLevel = value;
				}
			}
		}

		/// <summary>
		/// The lowest frequency, in steps of 10 Hz, that the sound maps to the spectrum column.
		/// </summary>
		private string getFrequencyText(int index)
		{
			int hz = 0;
			while (hz < 22050 && mySound.getIndexForFrequency(hz) < index)
			{
				hz += 10;
			}
			return hz + "Hz";
		}

		#endregion

		//====================================================================================

		#region Timeline

		/// <summary>
		/// The zoom bar gives the visible seconds (1.3^value, 30 s by default), the pan bar a
		/// fraction of the right edge and the vertical bar a pixel offset (value / 5). renderParts
		/// also stores the geometry every hit test uses, so the timeline must be painted before it
		/// is clicked.
		/// </summary>
		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			// renderParts scales to the clip width, so a partial repaint would get a wrong scale.
			e.Graphics.SetClip(pictureBox1.ClientRectangle);
			tb.renderParts(e.Graphics, (float)Math.Pow(1.3, hScrollBar2.Value), (float)hScrollBar1.Value / hScrollBar1.Maximum, vScrollBar1.Value / 5f);
			if (mouseMode == MM_SELECT_PARTS && mouseDown)
			{
				// The rectangle has a negative size while dragging up or left.
				e.Graphics.DrawRectangle(Pens.Blue, Math.Min(selectRectLeft, selectRectLeft + selectRectWidth), Math.Min(selectRectTop, selectRectTop + selectRectHeight), Math.Abs(selectRectWidth), Math.Abs(selectRectHeight));
			}
		}

		/// <summary>
		/// Picks the mouse mode by what is under the mouse: the create-part click, the position
		/// bar, a part bar (its right end changes the length), a function, or empty space (rubber
		/// band, or auto-pan at the left and right border). A right click only chooses the context
		/// menu for the element under the mouse.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			allLastMouseX = e.X;
			allLastMouseY = e.Y;
			currentMouseX = pictureBox1.PointToScreen(e.Location).X;
			currentMouseY = pictureBox1.PointToScreen(e.Location).Y;
			// The timeline takes the focus from the text boxes, so its keys reach Form1_KeyDown.
			pictureBox1.Focus();
			// Pasted parts are still following the mouse: MouseUp drops them.
			if (mouseMode == MM_MOVE_PART && mouseDown)
			{
				return;
			}
			clickedPart = tb.inPart(e.X, e.Y);
			if (e.Button == MouseButtons.Right)
			{
				switch (tb.getTypeAtPoint(e.X, e.Y))
				{
					case "function":
						pictureBox1.ContextMenuStrip = contextMenuStripFunction;
						break;
					case "parameter":
						pictureBox1.ContextMenuStrip = contextMenuStripParameter;
						break;
					default:
						pictureBox1.ContextMenuStrip = contextMenuStripPart;
						break;
				}
				return;
			}
			mouseDown = true;
			lastMouseX = e.X;
			lastMouseY = e.Y;
			if (mouseMode == MM_CREATE_PART)
			{
				tb.selectNone();
				tb.addPart(e.X, e.Y);
				mouseMode = MM_NOTHING;
			}
			else if (e.Y < Configuration.heightPositionBar)
			{
				mouseMode = MM_SET_POSITION;
				tb.startSetPosition(e.X);
				tb.setPosition(e.X);
			}
			else if (tb.inPartBar(e.X, e.Y))
			{
				// Ctrl adds to the selection; a press on an unselected part selects only that one.
				if ((ModifierKeys & Keys.Control) != 0)
				{
					tb.selectParts(e.X, e.Y);
				}
				else if (!tb.inPartSelected(e.X, e.Y))
				{
					tb.selectNone();
					tb.selectParts(e.X, e.Y);
				}
				// startMoveParts clears the length mode, so the length change starts after it.
				tb.startMoveParts();
				mouseMode = MM_MOVE_PART;
				if (tb.inPartBarLengthChange(e.X, e.Y))
				{
					tb.startLengthParts();
					mouseMode = MM_LENGTH_PART;
				}
				mouseDiffX = e.X;
			}
			else if (tb.getFunctionAtPoint(e.X, e.Y) != null)
			{
				// Part.moveInsidePartMovement needs the function that moveInsidePart finds here.
				mouseMode = MM_MOVE_INSIDE_PART;
				foundPart = tb.inPart(e.X, e.Y);
				tb.moveInsidePart(e.X, e.Y);
			}
			else
			{
				selectRectLeft = e.X;
				selectRectTop = e.Y;
				selectRectWidth = 0;
				selectRectHeight = 0;
				mouseMode = MM_SELECT_PARTS;
				if (e.X < Configuration.snapPixel || e.X > pictureBox1.Width - Configuration.snapPixel)
				{
					mouseMode = MM_PAN_TRACKBAR;
				}
			}
			updateGUI();
		}

		/// <summary>
		/// Without a pressed button (a paste also counts as pressed) only the cursor and the hint
		/// timer are updated.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			allLastMouseX = e.X;
			allLastMouseY = e.Y;
			currentMouseX = pictureBox1.PointToScreen(e.Location).X;
			currentMouseY = pictureBox1.PointToScreen(e.Location).Y;
			if (!mouseDown)
			{
				hideTooltip();
				timerToolTip.Stop();
				timerToolTip.Start();
				if (!tb.setCursor(e.X, e.Y))
				{
					setCursor(null);
				}
				return;
			}
			switch (mouseMode)
			{
				case MM_MOVE_PART:
				case MM_LENGTH_PART:
					// Part.move takes x as the step since the last call, y as the offset since the
					// press.
					tb.moveParts(e.X - mouseDiffX, e.Y - lastMouseY);
					mouseDiffX = e.X;
					break;
				case MM_SELECT_PARTS:
					selectRectWidth = e.X - selectRectLeft;
					selectRectHeight = e.Y - selectRectTop;
					tb.selectParts(selectRectLeft, selectRectTop, selectRectWidth, selectRectHeight);
					break;
				case MM_SET_POSITION:
					tb.setPosition(e.X);
					break;
				case MM_MOVE_INSIDE_PART:
					foundPart.moveInsidePartMovement(e.X, e.Y);
					break;
			}
			updateGUI();
		}

		/// <summary>
		/// Ends the mode. The click goes to the part after a move (a press on the part bar without
		/// a drag toggles its folding; Part.click swallows the click that ends a drag) and after a
		/// press inside a part, unless functions were reordered.
		/// </summary>
		private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			mouseDown = false;
			switch (mouseMode)
			{
				case MM_MOVE_PART:
				case MM_LENGTH_PART:
					tb.removeOverlaps();
					if (ModifierKeys == Keys.None)
					{
						tb.click(e.X, e.Y, pictureBox1.PointToScreen(e.Location), e.Button, ModifierKeys);
					}
					break;
				case MM_SELECT_PARTS:
					tb.selectParts(selectRectLeft, selectRectTop, e.X - selectRectLeft, e.Y - selectRectTop);
					break;
				case MM_MOVE_INSIDE_PART:
					blockMouseClicks = tb.endMoveInPart();
					if (!blockMouseClicks)
					{
						tb.click(e.X, e.Y, pictureBox1.PointToScreen(e.Location), e.Button, ModifierKeys);
					}
					break;
			}
			mouseMode = MM_NOTHING;
			updateGUI();
		}

		/// <summary>
		/// Keys shown in the menus (Shift+N, B, S, L, F, Space), plus Delete, Escape (ends create
		/// part or paste) and +/- (unfold/fold the selected parts, with Ctrl the others). Keys typed
		/// into a text box are left alone. Snap and fit act on the part under the mouse, else the
		/// first selected one.
		/// </summary>
		private void Form1_KeyDown(object sender, KeyEventArgs e)
		{
			if (ActiveControl is TextBoxBase)
			{
				return;
			}
			switch (e.KeyCode)
			{
				case Keys.N:
					if (e.Modifiers != Keys.Shift)
					{
						return;
					}
					toolStripMenuItemSelectNone_Click(sender, e);
					break;
				case Keys.B:
				case Keys.S:
				case Keys.L:
				case Keys.F:
					if (e.Modifiers != Keys.None)
					{
						return;
					}
					clickedPart = tb.inPart(allLastMouseX, allLastMouseY);
					if (e.KeyCode == Keys.B)
					{
						toolStripMenuItemSnapStartlength_Click(sender, e);
					}
					else if (e.KeyCode == Keys.S)
					{
						toolStripMenuItemSnapStart_Click(sender, e);
					}
					else if (e.KeyCode == Keys.L)
					{
						toolStripMenuItemSnapLength_Click(sender, e);
					}
					else
					{
						toolStripMenuItemFitInGap_Click(sender, e);
					}
					break;
				case Keys.Space:
					hideUnboundParametersToolStripMenuItem_Click(sender, e);
					break;
				case Keys.Delete:
					tb.deleteSelected();
					updateGUI();
					break;
				case Keys.Escape:
					tb.removeOverlaps();
					mouseMode = MM_NOTHING;
					mouseDown = false;
					updateGUI();
					break;
				case Keys.Add:
				case Keys.Oemplus:
				case Keys.Subtract:
				case Keys.OemMinus:
					tb.fold(!e.Control, e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus);
					updateGUI();
					break;
				default:
					return;
			}
			e.Handled = true;
			e.SuppressKeyPress = true;
		}

		private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			updateGUI();
		}

		private void hScrollBar2_Scroll(object sender, ScrollEventArgs e)
		{
			updateGUI();
		}

		private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			updateGUI();
		}

		/// <summary>
		/// Vertical zoom: scales the row heights and their fonts by (value + 11) / 20, which is 1
		/// at the bar's default of 9.
		/// </summary>
		private void vScrollBar2_Scroll(object sender, ScrollEventArgs e)
		{
			float f = (vScrollBar2.Value + 11) / 20f / verticalZoom;
			verticalZoom *= f;
			Configuration.trackHeight *= f;
			Configuration.partHeight *= f;
			Configuration.functionHeight *= f;
			Configuration.parameterHeight *= f;
			Configuration.fontHeightPart *= f;
			Configuration.fontHeightFunction *= f;
			Configuration.fontHeightParameter *= f;
			Configuration.fontHeightNumber *= f;
			updateGUI();
		}

		/// <summary>
		/// Pans the timeline while the left button is held at its left or right border, and
		/// cycles the form's colour while the SuperStyl0r is on.
		/// </summary>
		private void timerSuperStylor_Tick(object sender, EventArgs e)
		{
			if (mouseMode == MM_PAN_TRACKBAR && mouseDown)
			{
				int step = (allLastMouseX < pictureBox1.Width / 2) ? -50 : 50;
				hScrollBar1.Value = Math.Max(hScrollBar1.Minimum, Math.Min(hScrollBar1.Maximum, hScrollBar1.Value + step));
				hScrollBar1_Scroll(null, null);
			}
			if (superStyler != 0)
			{
				superStylerAngle += 0.1f;
				BackColor = Color.FromArgb(160 + (int)(90 * Math.Sin(superStylerAngle)), 160 + (int)(90 * Math.Sin(superStylerAngle + 2.1)), 160 + (int)(90 * Math.Sin(superStylerAngle + 4.2)));
			}
		}

		#endregion

		//====================================================================================

		#region Menu handlers

		private void toolStripMenuItemNew_Click(object sender, EventArgs e)
		{
			if (!checkForChanges())
			{
				return;
			}
			tb.clearAll();
			thisFilename = "";
			selectedParam = null;
			clickedPart = null;
			Text = "FentaLix DemoEditor " + SQP_FILE_VERSION;
			tb.EngineNeedsInit = true;
			updateGUI();
		}

		/// <summary>
		/// The library name is kept relative to the program folder, the way Open reads it back
		/// through FileSystem.
		/// </summary>
		private void toolStripMenuItemImportFunctions_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.CheckFileExists = true;
			dlg.Filter = "Function library (*.fct)|*.fct";
			dlg.InitialDirectory = Application.StartupPath;
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			string filename = Helper.getProjectLocalPath(dlg.FileName);
			Stream fctStream = FileSystem.getStreamForFilename(filename);
			if (fctStream == null)
			{
				MessageBox.Show("File " + filename + " not found");
				return;
			}
			fctFilename = filename;
			fctLibrary.Clear();
			listBoxFunctions.Items.Clear();
			importFunctions(new StreamReader(fctStream), listBoxFunctions, fctLibrary, tb);
			fctStream.Close();
			setStatus(fctLibrary.Count + " functions imported");
		}

		private void toolStripMenuItemSuperStylor_Click(object sender, EventArgs e)
		{
			superStyler = 1 - superStyler;
			if (superStyler == 0)
			{
				ResetBackColor();
			}
		}

		private void toolStripMenuItemSelectAll_Click(object sender, EventArgs e)
		{
			tb.selectAll();
			updateGUI();
		}

		private void toolStripMenuItemSelectNone_Click(object sender, EventArgs e)
		{
			tb.selectNone();
			updateGUI();
		}

		/// <summary>
		/// The part menu's item selects the part under the mouse first; Edit > Toggle enabled acts
		/// on the selection as it is, like the other Edit items.
		/// </summary>
		private void toolStripMenuItemEnabled_Click(object sender, EventArgs e)
		{
			if (sender == toolStripMenuItemEnabled)
			{
				tb.invertEnabled();
				updateGUI();
				return;
			}
			enabledToolStripMenuItem_Click(sender, e);
		}

		private void pictureBox1_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		private void fctFoldUnfoldToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Function f = tb.getFunctionAtPoint(allLastMouseX, allLastMouseY);
			if (f != null)
			{
				f.Unfolded = !f.Unfolded;
			}
			updateGUI();
		}

		#endregion

		/// <summary>
		/// When disposing is true (explicit Dispose or Close), the component container is released
		/// along with whatever was registered in it. When disposing is false, managed objects are
		/// left alone because they may already have been finalized.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components stays null if nothing was ever registered in it, so the check prevents a
			// NullReferenceException on close.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Runs on both paths so Form can release its own resources. It comes after the form's
			// own cleanup, so that cleanup runs while the form is still intact.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reads a function library (format in functions.fct) into fctLibrary, replacing what it
		/// held, and lists the functions by "scene.name" in listBox when one is given (same index).
		/// </summary>
		public static void importFunctions(System.IO.StreamReader sr, ListBox listBox, List<Function> fctLibrary, TrackBar tb)
		{
			fctLibrary.Clear();
			if (listBox != null)
				listBox.Items.Clear();
			Function f = null;
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				string[] tok = line.Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
				if (tok.Length == 0 || tok[0].StartsWith("#"))
					continue;
				if (tok[0] == "fx" && tok.Length > 1 && tok[1].Contains("."))
				{
					int dot = tok[1].IndexOf('.');
					f = new Function(tok[1].Substring(0, dot), tok[1].Substring(dot + 1));
					f.Owner = tb;
					f.Hint = string.Join(" ", tok, 2, tok.Length - 2);
					fctLibrary.Add(f);
					if (listBox != null)
						listBox.Items.Add(tok[1]);
				}
				else if (f != null)
				{
					Parameter p = Parameter.fromDefinition(tok);
					p.Owner = tb;
					f.addParameter(p);
				}
			}
			sr.Close();
		}
	}
}

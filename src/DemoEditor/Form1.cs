using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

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

		#endregion

		//====================================================================================

		#region sine dialog

		float phase = 0.0f;
		float offset = 0.0f;

		#endregion

		private System.Drawing.Graphics myGSine;
		private System.Drawing.Graphics myGLinear;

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
	}
}

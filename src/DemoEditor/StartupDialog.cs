/*
 * Lets the user pick a display mode, refresh rate, aspect ratio, antialiasing and sync, then plays
 * a project fullscreen until it ends or Escape is pressed. fillList asks the driver for modes of
 * at least 24 bits per pixel and also rebuilds the antialiasing choices. Choosing a resolution
 * refills the rates and selects the nearest aspect ratio. The start button copies the choices into
 * Helper, starts the engine, loads the project and runs the render loop itself. Until then a timer
 * animates the dialog background.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using SlimDX.Direct3D9;

namespace DemoEditor
{
	public class StartupDialog : System.Windows.Forms.Form
	{
		struct MyMode
		{
			public int width;
			public int height;

			public MyMode(int w,int h)
			{
				width = w;
				height = h;
			}
		}


		#region Windows Forms Designer generated code
		private System.Windows.Forms.ComboBox cbResolution;
		private System.Windows.Forms.ComboBox cbFrequency;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private TrackBar tb;
		private Sound mySound = null;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		private MyButton buttonStart;
		private MyButton buttonCancel;

		private ComboBox comboBoxAR;

		private ComboBox cbAA;
		private ComboBox cbSync;
		#endregion

		private bool playing;
		private bool stillRendering;
		private double angle;

		/// <summary>
		/// modes and freqs mirror cbResolution and cbFrequency item for item, so a combo box's
		/// SelectedIndex indexes these lists directly.
		/// </summary>
		private List<MyMode> modes = new List<MyMode>();
		private List<int> freqs = new List<int>();

		/// <summary>
		/// Times each frame in the render loop; because it is reset before the loop without being
		/// started, the first frame advances by zero seconds.
		/// </summary>
		private static Stopwatch demoIncreaseWatch = new Stopwatch();

		public Sound MySound
		{
			get{ return mySound;}
			set{ mySound=value;}
		}


		public int ResWidth
		{
			get { return modes[cbResolution.SelectedIndex].width; }
		}

		public int ResHeight
		{
			get { return modes[cbResolution.SelectedIndex].height; }
		}

		public int ResFreq
		{
			get { return freqs[cbFrequency.SelectedIndex]; }
		}


		[DllImport("user32.dll")]
		public static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE1 devMode);
		[DllImport("user32.dll")]
		private static extern short GetAsyncKeyState(Keys vKey);

		/// <summary>
		/// With a width of 0 it clears and refills the resolution list; any other width clears and
		/// refills the rate list with the modes matching that width and height.
		/// </summary>
		private void fillList(int width, int height)
		{
			if (width == 0)
			{
				cbResolution.Items.Clear();
				modes.Clear();
			}
			else
			{
				cbFrequency.Items.Clear();
				freqs.Clear();
			}

			DEVMODE1 vDevMode = new DEVMODE1();
			vDevMode.dmDeviceName = new String(new char[32]);
			vDevMode.dmFormName = new String(new char[32]);
			vDevMode.dmSize = (short)Marshal.SizeOf(vDevMode);
			int i = 0;
			bool hasMode;
			int resWidth, resHeight;
			SortedList<int, string> resolutions = new SortedList<int,string>();

			// Mode numbers are tried from 0 upward, and the loop stops at the first number for
			// which the call returns false.
			do
			{
				hasMode = EnumDisplaySettings(null, i, ref vDevMode);
				if (hasMode && vDevMode.dmBitsPerPel >= 24)
				{
					if ((width == 0) || (width == vDevMode.dmPelsWidth))
					{
						if ((height == 0) || (height == vDevMode.dmPelsHeight))
						{
							Helper.verboseLine("Mode " + i + ": " + vDevMode.dmPelsWidth + "x" + vDevMode.dmPelsHeight + "x" + vDevMode.dmBitsPerPel + "bpp @" + vDevMode.dmDisplayFrequency + "Hz");

							if (width == 0)
							{
								resWidth = vDevMode.dmPelsWidth;
								resHeight = vDevMode.dmPelsHeight;

								// A size shows up once for every depth and rate, so repeats are
								// skipped by their text.
								if (!resolutions.ContainsValue(resWidth + "x" + resHeight))
								{
									// The key width*4096+height sorts by width and then by height,
									// and the loop below decodes it: 1024x768 gives 4195072, /4096
									// = 1024 and %4096 = 768, which holds while height stays below
									// 4096.
									resolutions.Add(resWidth * 4096 + resHeight, resWidth + "x" + resHeight);
								}
							}
							else
							{
								cbFrequency.Items.Add(vDevMode.dmDisplayFrequency + " Hz");
								freqs.Add(vDevMode.dmDisplayFrequency);
							}
						}
					}
				}
				i++;
			} while (hasMode);
			if (width == 0)
			{
				foreach (KeyValuePair<int, string> kvp in resolutions)
				{
					cbResolution.Items.Add(kvp.Value);
					modes.Add(new MyMode(kvp.Key / 4096, kvp.Key % 4096));
				}
				// Preselects the middle entry, for example index 3 of 7 resolutions.
				cbResolution.SelectedIndex = cbResolution.Items.Count / 2;
			}
			else
			{
				cbFrequency.SelectedIndex = 0;
			}

			// A level is offered only if adapter 0's hardware device supports it fullscreen with
			// the engine's colour format; each call also resets the AA and sync choices to their
			// first entries.
			cbAA.Items.Clear();
			cbAA.Items.Add("None");
			if (DXEngine.MyDirect3D.CheckDeviceMultisampleType(0, SlimDX.Direct3D9.DeviceType.Hardware, DXEngine.getColorBufferFormat(), false, SlimDX.Direct3D9.MultisampleType.TwoSamples))
				cbAA.Items.Add("2x AA");
			if (DXEngine.MyDirect3D.CheckDeviceMultisampleType(0, SlimDX.Direct3D9.DeviceType.Hardware, DXEngine.getColorBufferFormat(), false, SlimDX.Direct3D9.MultisampleType.FourSamples))
				cbAA.Items.Add("4x AA");
			if (DXEngine.MyDirect3D.CheckDeviceMultisampleType(0, SlimDX.Direct3D9.DeviceType.Hardware, DXEngine.getColorBufferFormat(), false, SlimDX.Direct3D9.MultisampleType.EightSamples))
				cbAA.Items.Add("8x AA");
			if (DXEngine.MyDirect3D.CheckDeviceMultisampleType(0, SlimDX.Direct3D9.DeviceType.Hardware, DXEngine.getColorBufferFormat(), false, SlimDX.Direct3D9.MultisampleType.SixteenSamples))
				cbAA.Items.Add("16x AA");
			cbAA.SelectedIndex = 0;
			cbSync.SelectedIndex = 0;
		}

		public StartupDialog(string[] args)
		{
			// Verbose output is turned on only when the first argument is "debug" in any letter
			// case.
			if ((args == null) || (args.Length == 0) || (args[0].ToLower().CompareTo("debug") != 0))
			{

				Helper.VerboseFlag = false;
			}
			else
			{
				Helper.VerboseFlag = true;
			}

			Helper.loadDLLs();
			Helper.verboseLine("Starting up in fullscreen");

			InitializeComponent();

			Helper.verboseLine("Startup dialog initialized");
			
			tb = new TrackBar(args);

			// The first call lists resolutions and selects the middle one; the second lists rates
			// for that selection, so it depends on modes being filled by the first.
			fillList(0, 0);
			fillList(modes[cbResolution.SelectedIndex].width,
					modes[cbResolution.SelectedIndex].height);

			comboBoxAR.SelectedIndex = 0;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
			Application.Exit();
		}

		private void buttonStart_Click(object sender, System.EventArgs e)
		{
			switch (comboBoxAR.SelectedIndex)
			{
				case 0:Helper.AspectRatio=4.0f/3.0f;break;
				case 1:Helper.AspectRatio=16.0f/10.0f;break;
				case 2:Helper.AspectRatio=16.0f/9.0f;break;
			}
			Helper.verboseLine("Starting with "+modes[cbResolution.SelectedIndex].width+"x"+
						modes[cbResolution.SelectedIndex].height+"@"+freqs[cbFrequency.SelectedIndex]+"Hz (AR "+Helper.AspectRatio+")");

			timer1.Enabled = false;

			// Matched by item text because the list holds only the supported levels, so indices
			// differ between machines; "None" leaves Helper.AAType as it was.
			if (((String)cbAA.SelectedItem).CompareTo("2x AA") == 0)
				Helper.AAType = SlimDX.Direct3D9.MultisampleType.TwoSamples;
			if (((String)cbAA.SelectedItem).CompareTo("4x AA") == 0)
				Helper.AAType = SlimDX.Direct3D9.MultisampleType.FourSamples;
			if (((String)cbAA.SelectedItem).CompareTo("8x AA") == 0)
				Helper.AAType = SlimDX.Direct3D9.MultisampleType.EightSamples;
			if (((String)cbAA.SelectedItem).CompareTo("16x AA") == 0)
				Helper.AAType = SlimDX.Direct3D9.MultisampleType.SixteenSamples;
			if (cbSync.SelectedIndex == 0)
				Helper.Synced = true;
			else
				Helper.Synced = false;
			tb.Owner = this;
			tb.Fullscreen = true;
			tb.startUpDX(null);

			List<Function> fctLibrary = new List<Function>();
			string song="";

			// openProject fills song by reference; an empty string means no soundtrack, and the
			// loop then ends at LoopPosition instead.
			Form1.openProject("*.sqp", tb, fctLibrary, ref song, this);
			if (song != "")
			{
				mySound.load(song);
				mySound.start();
			}

			Cursor.Hide();

			playing = true;

			demoIncreaseWatch.Reset();

			float timeDelta;

			do
			{
				// Seconds since the previous frame, for example 16.7 ms gives 0.0167; the watch is
				// then restarted to time the next frame.
				timeDelta = (float)demoIncreaseWatch.Elapsed.TotalMilliseconds / 1000.0f;
				tb.advanceTimer(timeDelta);

				demoIncreaseWatch.Reset();
				demoIncreaseWatch.Start();

				if (mySound != null)
				{
					mySound.syncToTime(tb.CurrentPosition);
					mySound.getSpectrum();
				}

				tb.DxEngine.syncToTime(tb.CurrentPosition);

				tb.DxEngine.render(timeDelta);

				// A nonzero result means Escape is down or was pressed since the previous poll,
				// and it ends playback after this frame.
				if (GetAsyncKeyState(Keys.Escape) != 0)
					playing = false;

				double fps = tb.DxEngine.getFPS();
				Helper.verboseLine(fps.ToString("F0") + "fps @ " + Helper.getTimeString(tb.CurrentPosition, 2) + "sec");

				// With a song, playback ends once the position passes the song's length; without
				// one, it ends once the position reaches LoopPosition.
				if (song != "")
				{
					if (tb.CurrentPosition > mySound.getLength())
						playing = false;
				}
				else
				{
					if (tb.CurrentPosition >= tb.LoopPosition)
						playing = false;
				}


			} while (playing);
			Helper.Close();
			Application.Exit();
		}

		/// <summary>
		/// Refills the rates and selects the preset closest to width/height. For example, 1280x1024
		/// gives 1.25, which is 0.08 from 4:3 against 0.35 and 0.53 from the others, so 4:3 is
		/// chosen. An exact tie changes nothing.
		/// </summary>
		private void cbResolution_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			int width = modes[cbResolution.SelectedIndex].width;
			int height = modes[cbResolution.SelectedIndex].height;
			float real_ar = (float)width / height;

			float presetAR_43 = 4.0f / 3.0f;
			float presetAR_1610 = 16.0f / 10.0f;
			float presetAR_169 = 16.0f/9.0f;

			fillList(width, height);
			if ((Math.Abs(real_ar - presetAR_43) < Math.Abs(real_ar - presetAR_1610)) &&
				(Math.Abs(real_ar - presetAR_43) < Math.Abs(real_ar - presetAR_169)))
			{
				comboBoxAR.SelectedIndex = 0;
			}

			if ((Math.Abs(real_ar - presetAR_1610) < Math.Abs(real_ar - presetAR_43)) &&
				(Math.Abs(real_ar - presetAR_1610) < Math.Abs(real_ar - presetAR_169)))
			{
				comboBoxAR.SelectedIndex = 1;
			}

			if ((Math.Abs(real_ar - presetAR_169) < Math.Abs(real_ar - presetAR_43)) &&
				(Math.Abs(real_ar - presetAR_169) < Math.Abs(real_ar - presetAR_1610)))
			{
				comboBoxAR.SelectedIndex = 2;
			}
		}

		private void renderBackground()
		{
			// Skips this frame while an earlier draw is still running.
			if (stillRendering) return;
			stillRendering = true;

			Graphics g = Graphics.FromHwnd(this.Handle);
			Bitmap buffer = new Bitmap(Width, Height);
			Graphics bg = Graphics.FromImage(buffer);

			// The red fill matches the form's TransparencyKey, so everything except the bars shows
			// through.
			using (SolidBrush red = new SolidBrush(Color.Red))
				bg.FillRectangle(red, ClientRectangle);

			for (int i = 0; i < 8; i++)
			{
				// Each of the eight bars is shifted 0.3 rad in phase and rides a sine mapped to
				// 0..1 and scaled to 0..Height-16; at angle 0, bar 0 sits at 0.5*(Height-16).
				float posy = (float)((Math.Sin(angle * 2.0 + i * 0.3)+1.0)*0.5);
				posy *= Height - 16;

				// Each bar fades from white to a colour whose red drops 16 and blue drops 8 per
				// bar: (128,128,128) for bar 0 and (16,128,72) for bar 7.
				using (System.Drawing.Drawing2D.LinearGradientBrush bar = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, (int)posy, 100, 16), Color.White, Color.FromArgb(128 - i * 16, 128, 128 - i * 8), 90.0f, false))
					bg.FillRectangle(bar, 0.0f, posy, Width, 15);
			}

			g.DrawImage(buffer, 0, 0);
			bg.Dispose();
			buffer.Dispose();
			g.Dispose();

			stillRendering = false;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// At the 20 ms interval, angle grows by 2.5 per second, and the sine advances at twice
			// that rate.
			angle += 0.05;
			renderBackground();
		}

		/// <summary>
		/// Shared by all five combo boxes. It clears the item to white, then draws the text in
		/// black when the item is highlighted in the open list and in dim gray otherwise; a
		/// negative index means there is no item to draw.
		/// </summary>
		private void cbResolution_DrawItem(object sender,  DrawItemEventArgs e)
		{
			e.Graphics.FillRectangle(Brushes.White, e.Bounds);
		
			if (e.Index < 0) return;

			if (((e.State & DrawItemState.Selected) > 0) && ((ComboBox)sender).DroppedDown)
			{
				e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(),
					e.Font, Brushes.Black, e.Bounds);
			}
			else
			{
				e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(),
								e.Font, Brushes.DimGray, e.Bounds);
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupDialog));
			this.cbResolution = new System.Windows.Forms.ComboBox();
			this.cbFrequency = new System.Windows.Forms.ComboBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.comboBoxAR = new System.Windows.Forms.ComboBox();
			this.buttonCancel = new MyButton();
			this.buttonStart = new MyButton();
			this.cbAA = new System.Windows.Forms.ComboBox();
			this.cbSync = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// cbResolution
			// 
			this.cbResolution.BackColor = System.Drawing.Color.LightGray;
			this.cbResolution.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbResolution.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbResolution.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbResolution.ForeColor = System.Drawing.Color.DimGray;
			this.cbResolution.FormattingEnabled = true;
			this.cbResolution.Location = new System.Drawing.Point(11, 12);
			this.cbResolution.Name = "cbResolution";
			this.cbResolution.Size = new System.Drawing.Size(94, 21);
			this.cbResolution.TabIndex = 1;
			this.cbResolution.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbResolution_DrawItem);
			this.cbResolution.SelectionChangeCommitted += new System.EventHandler(this.cbResolution_SelectionChangeCommitted);
			// 
			// cbFrequency
			// 
			this.cbFrequency.BackColor = System.Drawing.Color.LightGray;
			this.cbFrequency.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFrequency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbFrequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbFrequency.ForeColor = System.Drawing.Color.DimGray;
			this.cbFrequency.FormattingEnabled = true;
			this.cbFrequency.Location = new System.Drawing.Point(175, 12);
			this.cbFrequency.Name = "cbFrequency";
			this.cbFrequency.Size = new System.Drawing.Size(93, 21);
			this.cbFrequency.TabIndex = 2;
			this.cbFrequency.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbResolution_DrawItem);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 20;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// comboBoxAR
			// 
			this.comboBoxAR.BackColor = System.Drawing.Color.LightGray;
			this.comboBoxAR.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxAR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.comboBoxAR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxAR.ForeColor = System.Drawing.Color.DimGray;
			this.comboBoxAR.FormattingEnabled = true;
			this.comboBoxAR.Items.AddRange(new object[] {
            "4:3",
            "16:10",
            "16:9"});
			this.comboBoxAR.Location = new System.Drawing.Point(111, 12);
			this.comboBoxAR.Name = "comboBoxAR";
			this.comboBoxAR.Size = new System.Drawing.Size(58, 21);
			this.comboBoxAR.TabIndex = 8;
			this.comboBoxAR.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbResolution_DrawItem);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.Color.White;
			this.buttonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancel.ForeColor = System.Drawing.Color.DimGray;
			this.buttonCancel.Location = new System.Drawing.Point(175, 67);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(93, 24);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Steven Seagal";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonStart
			// 
			this.buttonStart.BackColor = System.Drawing.Color.White;
			this.buttonStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonStart.ForeColor = System.Drawing.Color.DimGray;
			this.buttonStart.Location = new System.Drawing.Point(11, 67);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(94, 24);
			this.buttonStart.TabIndex = 3;
			this.buttonStart.Text = "Chuck Norris";
			this.buttonStart.UseVisualStyleBackColor = false;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// cbAA
			// 
			this.cbAA.BackColor = System.Drawing.Color.LightGray;
			this.cbAA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbAA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbAA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbAA.ForeColor = System.Drawing.Color.DimGray;
			this.cbAA.FormattingEnabled = true;
			this.cbAA.Location = new System.Drawing.Point(175, 40);
			this.cbAA.Name = "cbAA";
			this.cbAA.Size = new System.Drawing.Size(93, 21);
			this.cbAA.TabIndex = 9;
			this.cbAA.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbResolution_DrawItem);
			// 
			// cbSync
			// 
			this.cbSync.BackColor = System.Drawing.Color.LightGray;
			this.cbSync.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbSync.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSync.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbSync.ForeColor = System.Drawing.Color.DimGray;
			this.cbSync.FormattingEnabled = true;
			this.cbSync.Items.AddRange(new object[] {
            "Sync",
            "No sync"});
			this.cbSync.Location = new System.Drawing.Point(11, 40);
			this.cbSync.Name = "cbSync";
			this.cbSync.Size = new System.Drawing.Size(94, 21);
			this.cbSync.TabIndex = 10;
			this.cbSync.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbResolution_DrawItem);
			// 
			// StartupDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Red;
			this.ClientSize = new System.Drawing.Size(280, 103);
			this.ControlBox = false;
			this.Controls.Add(this.cbSync);
			this.Controls.Add(this.cbAA);
			this.Controls.Add(this.comboBoxAR);
			this.Controls.Add(this.cbFrequency);
			this.Controls.Add(this.cbResolution);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonStart);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartupDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "StartupDialog";
			this.TransparencyKey = System.Drawing.Color.Red;
			this.ResumeLayout(false);

		}
		#endregion
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DemoEditor.Dialogs
{
	/// <summary>
	/// Modal box with one button per string; show returns the index of the button clicked.
	/// </summary>
	public class MyMessageBox :  System.Windows.Forms.Form
	{
		private static MyMessageBox msgBox;

		#region Windows Forms Designer generated code
		private System.Windows.Forms.Label labelMessage;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		public MyMessageBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reset by show, so closing without a button returns -1.
		/// </summary>
		private static int butID = -1;

		public static int show(Form owner, string msg,List<string> buttons)
		{
			butID = -1;
			msgBox = new MyMessageBox();

			msgBox.labelMessage.Text = msg;

			int pos = msgBox.labelMessage.Location.Y + msgBox.labelMessage.Height;
			int i = 0;
			Button b;

			foreach (string s in buttons)
			{
				b = new Button();
				b.AutoSize=true;
				b.Text=s;
				b.Parent=msgBox;
				b.Click += new EventHandler(b_Click);
				// Buttons are stacked downward at the left edge, starting below the label.
				b.Location = new Point(0,pos);
				// The name holds the button's index, parsed back in b_Click.
				b.Name=""+i;

				pos+=b.Height;
				i++;
			}

			msgBox.ShowDialog(owner);
			msgBox.Dispose();

			return butID;
		}

		private static void b_Click(object sender, EventArgs e)
		{
			butID = int.Parse(((Button)sender).Name);
			// Closing the dialog ends ShowDialog and gives the owner back, so show then returns butID.
			msgBox.Close();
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
			this.labelMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Location = new System.Drawing.Point(12, 9);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(35, 13);
			this.labelMessage.TabIndex = 0;
			this.labelMessage.Text = "label1";
			// 
			// MyMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(376, 180);
			this.Controls.Add(this.labelMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MyMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MyMessageBox";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

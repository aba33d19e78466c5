/*
 * Draws a flat button by hand. The mouse overrides keep hover and press state in two flags, and
 * OnPaint reads those flags to pick the fill and text colours without calling the base painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DemoEditor
{
	public class MyButton : System.Windows.Forms.Button
	{
		private bool _clicked = false;
		private bool _mouseOver = false;

		protected override void OnMouseEnter(EventArgs e)
		{
			_mouseOver = true;

			base.OnMouseEnter (e);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			_mouseOver = false;
			// Leaving also clears the pressed flag, so dragging out while the button is held drops
			// the dark fill.
			_clicked = false;

			base.OnMouseLeave (e);
		}

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			_clicked = true;

			base.OnMouseDown (mevent);
		}
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			_clicked = false;

			base.OnMouseUp (mevent);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Only the clip area being repainted is filled: gray while pressed, light gray
			// otherwise.
			if (_clicked)
				e.Graphics.FillRectangle(Brushes.Gray, e.Graphics.ClipBounds);
			else
				e.Graphics.FillRectangle(Brushes.LightGray, e.Graphics.ClipBounds);

			StringFormat sf = new StringFormat();

			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;

			// The text is centred in the whole button, whatever part of it is being repainted.
			if (_mouseOver)
				e.Graphics.DrawString(this.Text, this.Font, Brushes.Black, this.ClientRectangle, sf);
			else
				e.Graphics.DrawString(this.Text, this.Font, Brushes.DimGray, this.ClientRectangle, sf);
			sf.Dispose();
		}
	}
}

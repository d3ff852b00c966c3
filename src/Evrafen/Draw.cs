/*
 * Draws rotated graphics onto a GDI+ surface: an arrow with a filled head, and text either
 * anchored at a point or centred in a box. Each method moves the origin to its anchor and rotates
 * by the negated angle, so positive angles turn counterclockwise on screen. It draws in that local
 * frame, then undoes the rotation and translation in reverse order so the caller's transform is
 * left as it was.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evrafen
{

	internal static class Draw
	{
		public const byte UP = 1;
		public const byte DOWN = 2;
		public const byte LEFT = 3;
		public const byte RIGHT = 4;

		/// <summary>
		/// The back of the shaft sits at ctr and the shaft runs len pixels along the rotated x
		/// axis, with the head adding 20 more; with deg=90 and len=50 the tip ends 70 pixels above
		/// ctr.
		/// </summary>
		public static void Arrow( Graphics g, short deg, Point ctr, int len, Color c )
		{

//   ---->
//			Draw an arrow (with deg=0, ctr defines back tip).
//   Rotate arrow about deg at center of back arrow tip.


			System.Drawing.Pen p = new System.Drawing.Pen( c, 3 );
			float l = len;

			g.TranslateTransform( ctr.X, ctr.Y );
			g.RotateTransform( -deg );

			// Fill the arrowhead.
			SolidBrush sb = new SolidBrush( c );
			GraphicsPath gp = new GraphicsPath();

			gp.AddLine( l, -10, l + 20, 0 );
			gp.AddLine( l, 10, l + 20, 0 );
			gp.AddLine( l, 10, l, -10 );
			g.FillPath( sb, gp );
			g.FillEllipse( Brushes.Gray, l - 3, -10, 6, 20 );
			g.DrawEllipse( p, l - 3, -10, 6, 20 );

			// Draw the arrow.
			g.DrawLine( p, 0, 0, l, 0 );
			p.Dispose();
			sb.Dispose();
			gp.Dispose();

			g.RotateTransform( deg );
			g.TranslateTransform( -ctr.X, -ctr.Y );

		}


		public static void RotatedText( Graphics g, String s, int angle, Font f, Brush b, float x, float y)
		{
			g.TranslateTransform( x, y );
			g.RotateTransform(-angle);

			g.DrawString(s, f, b, 0, 0 );


			g.RotateTransform(angle);
			g.TranslateTransform( -x, -y );

		}


		public static void BoxRotatedText( Graphics g, String s, int angle, Font f, Brush b, RectangleF r)
		{
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;


			g.TranslateTransform( r.X, r.Y );
			g.RotateTransform(-angle);

			g.DrawString(s, f, b, new RectangleF(0, 0, r.Width, r.Height), sf );
			sf.Dispose();


			g.RotateTransform(angle);
			g.TranslateTransform( -r.X, -r.Y );
		}
	}
}

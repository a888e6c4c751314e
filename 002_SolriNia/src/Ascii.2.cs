using System.Collections.Generic;
using Cpl_Net;

namespace SolriNia
{
	/// <summary>
	/// The models of the ASCII characters 32 to 127 for the texts of the preview drawing (Gdx). A
	/// character is drawn on a grid of 5 x 7 cells, 1 high with its base line at y 0; each block of
	/// filled cells (a run of a row, continued down the rows below that fill the same cells) is one
	/// rectangular region.
	/// </summary>
	public partial class Ascii
	{
		/// <summary>The model of each character code of the lists loaded so far.</summary>
		static readonly Dictionary<int, Vertex3Array> asciiMap = new Dictionary<int, Vertex3Array>();

		const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUV";

		/// <summary>The rows of the characters 32 to 127, top first, seven a character; a row is a digit of Digits whose bits 16 … 1 are its cells from left to right.</summary>
		const string Rows = "00000004444004AAA0000AAVAVAA4FKE5U4OP248J3CIK8LIDC4800002488842842224804LEL40044V4400000C48000V00000000CC01248G0EHJLPHE4C4444EEH1248VV2421HE26AIV22VGU11HE68GUHHEV124888EHHEHHEEHHF12C0CC0CC00CC0C48248G84200V0V008421248EH12404EH1DLLEEHHHVHHUHHUHHUEHGGGHESIHHHISVGGUGGVVGGUGGGEHGNHHFHHHVHHHE44444E72222ICHIKOKIHGGGGGGVHRLLHHHHHPLJHHEHHHHHEUHHUGGGEHHHLIDUHHUKIHFGGE11UV444444HHHHHHEHHHHHA4HHHLLLAHHA4AHHHHHA444V1248GVE88888E0G84210E22222E4AH0000000000V842000000E1FHFGGMPHHU00EGGHE11DJHHF00EHVGE698S8880FHHF1EGGMPHHH40C444E20622ICGGIKOKIC44444E00QLLHH00MPHHH00EHHHE00UHUGG00DJF1100MPGGG00EGE1U88S889600HHHJD00HHHA400HHLLA00HA4AH00HHF1E00V248V244844244444448442448008L200VVVVVVV";

		public static void gdx_init_ascii_list0() { LoadList(0); }
		public static void gdx_init_ascii_list1() { LoadList(1); }
		public static void gdx_init_ascii_list2() { LoadList(2); }
		public static void gdx_init_ascii_list3() { LoadList(3); }
		public static void gdx_init_ascii_list4() { LoadList(4); }
		public static void gdx_init_ascii_list5() { LoadList(5); }
		public static void gdx_init_ascii_list6() { LoadList(6); }
		public static void gdx_init_ascii_list7() { LoadList(7); }

		/// <summary>Loads the models of the codes 32 + 12n to 43 + 12n.</summary>
		static void LoadList(int n)
		{
			for (int c = 32 + 12 * n; c < 44 + 12 * n; c++) asciiMap[c] = Model(c);
		}

		/// <summary>The regions of character <paramref name="code"/>.</summary>
		static Vertex3Array Model(int code)
		{
			const double cell = 1.0 / 7;
			var model = new Vertex3Array();
			var open = new Dictionary<int, int>();	// block (first cell * 8 + last cell) → its top row
			for (int r = 0; r <= 7; r++)
			{
				int bits = r < 7 ? Digits.IndexOf(Rows[(code - 32) * 7 + r]) : 0;
				var runs = new List<int>();
				for (int x = 0; x < 5; x++)
				{
					if ((bits & 16 >> x) == 0) continue;
					int x1 = x;
					while (x1 < 4 && (bits & 16 >> x1 + 1) != 0) x1++;
					runs.Add(x * 8 + x1);
					x = x1;
				}
				foreach (int run in new List<int>(open.Keys))
				{
					if (runs.Contains(run)) continue;
					model.append(Rect(run / 8 * cell, (7 - r) * cell, (run % 8 + 1) * cell, (7 - open[run]) * cell));
					open.Remove(run);
				}
				foreach (int run in runs)
					if (!open.ContainsKey(run)) open[run] = r;
			}
			return model;
		}

		/// <summary>The rectangle from (x0, y0) to (x1, y1) as a region, counter-clockwise.</summary>
		static Vertex2Array Rect(double x0, double y0, double x1, double y1)
		{
			double[] x = { x0, x1, x1, x0 }, y = { y0, y0, y1, y1 };
			var outline = new VertexArray();
			for (int i = 0; i < 4; i++)
				outline.append(new Vertex(new Point3d(x[i], y[i]), new Point3d(x[(i + 1) % 4], y[(i + 1) % 4])));
			return new Vertex2Array().append(outline);
		}
	}
}

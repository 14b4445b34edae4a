/*
 * Integer rectangle kept as four edges, with Right and Bottom exclusive: Contains and Overlaps
 * treat them as one past the last cell, while width, height, Size and Area are plain differences,
 * so they turn negative when edges are inverted. OffsetRect, MoveToXY, SetRect, DeflateRect and
 * InflateRect change the struct in place, so calling them on a copy leaves the original as it was.
 * TryParse reads text back into a rectangle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public struct RectInt
{
	public int Left;
	public int Top;
	public int Right;
	public int Bottom;

	public RectInt(int inXMin, int inYMin, int inXMax, int inYMax)	{ Left = inXMin; Top = inYMin; Right = inXMax; Bottom = inYMax; }
	/// <summary>
	/// Each float edge is floored, so a Rect spanning 0.5 to 2.5 becomes edges 0 and 2.
	/// </summary>
	public RectInt(Rect rc) { Left = Mathf.FloorToInt(rc.xMin); Top = Mathf.FloorToInt(rc.yMin); Right = Mathf.FloorToInt(rc.xMax); Bottom = Mathf.FloorToInt(rc.yMax); }

	public System.Int32	xMin
	{
		get { return Left; }
		set { Left = value; }
	}

	public System.Int32	xMax
	{
		get { return Right; }
		set { Right = value; }
	}

	public System.Int32 yMin
	{
		get { return Top; }
		set { Top = value; }
	}

	public System.Int32 yMax
	{
		get { return Bottom; }
		set { Bottom = value; }
	}

	public RectInt(Vector2Int InMin, Vector2Int InMax) { Left = InMin.x; Right = InMax.x; Top = InMin.y; Bottom = InMax.y; }
	public static int Num() { return 4; }

	public static RectInt zero
	{
		get { return new RectInt(0, 0, 0, 0); }
	}

	public static bool operator ==(RectInt lhs, RectInt rhs) { return lhs.Left == rhs.Left && lhs.Top == rhs.Top && lhs.Right == rhs.Right && lhs.Bottom == rhs.Bottom; }
	public static bool operator !=(RectInt lhs, RectInt rhs) { return lhs.Left != rhs.Left || lhs.Top != rhs.Top || lhs.Right != rhs.Right || lhs.Bottom != rhs.Bottom; }


	public Vector2Int Size() { return new Vector2Int(Right - Left, Bottom - Top); }

	public System.Int32	width { get { return Right - Left; } }
	public System.Int32 height { get { return Bottom - Top; } }

	public void OffsetRect(Vector2Int pt)
	{
		Left += pt.x;
		Right += pt.x;
		Top += pt.y;
		Bottom += pt.y;
	}
	/// <summary>
	/// Right and Bottom are set before Left and Top change, which keeps the size; (2,3,7,5) moved
	/// to (10,0) becomes (10,0,15,2).
	/// </summary>
	public void MoveToXY(Vector2Int pt)
	{
		Right = pt.x + Right - Left;
		Left = pt.x;
		Bottom = pt.y + Bottom - Top;
		Top = pt.y;
	}

	/// <summary>
	/// Returns a new rectangle shrunk by P on every side, so (0,0,10,10) with P (1,1) gives
	/// (1,1,9,9); DeflateRect does the same in place.
	/// </summary>
	public RectInt Inner(Vector2Int P)
	{
		return new RectInt(Left + P.x, Top + P.y, Right -  P.x, Bottom - P.y);
	}

	/// <summary>
	/// (0,0,2,2) contains (1,1) but not (2,0), since Right is exclusive.
	/// </summary>
	public bool Contains(Vector2Int P) { return ((P.x >= Left) && (P.x < Right) && (P.y >= Top) && (P.y < Bottom)); }
	public bool Contains(int x, int y) { return ((x >= Left) && (x < Right) && (y >= Top) && (y < Bottom)); }

	public void SetRect(int x1, int y1, int x2, int y2) { Left = x1; Top = y1; Right = x2; Bottom = y2; }

	public void DeflateRect(int x, int y)
	{
		Left += x; Top += y;
		Right -= x; Bottom -= y;
	}

	public void InflateRect(int x, int y)
	{
		Left -= x; Top -= y;
		Right += x; Bottom += y;
	}

	public int Area() { return (Right - Left) * (Bottom - Top); }

	/// <summary>
	/// Rectangles that only share an edge do not overlap: for (0,0,2,2) against (2,0,4,2),
	/// other.Left 2 &gt;= Right 2 returns false.
	/// </summary>
	public bool Overlaps(RectInt other)
	{
		if (Left >= other.Right || other.Left >= Right) return false;
		if (Top >= other.Bottom || other.Top >= Bottom) return false;
		return true;
	}

	public override bool Equals(object other) {
		if (!(other is RectInt))
		{
			return false;
		}
		RectInt rect = (RectInt)other;
		return Left.Equals(rect.Left) && Top.Equals(rect.Top) && Right.Equals(rect.Right) && Bottom.Equals(rect.Bottom);
	}

	public override string ToString() {
		return string.Format("({0:D}, {1:D},{2:D},{3:d})", new object[]
		{
				this.Left,this.Top,this.Right,this.Bottom
		});
	}

	public string ToString(string format) {
		return string.Format("({0}, {1},{2},{3})", new object[]
		{
				this.Left.ToString(format),this.Top.ToString(format),this.Right.ToString(format),this.Bottom.ToString(format)
		});
	}

	/// <summary>
	/// Rectangles whose edge values are permuted get the same hash, and Equals still tells them
	/// apart.
	/// </summary>
	public override int GetHashCode() { return (Left.GetHashCode() ^ this.Top.GetHashCode() ^ this.Right.GetHashCode() ^ this.Bottom.GetHashCode()) << 4; }

	/// <summary>
	/// The four numbers are read only when Split gives five positions, each number taken between
	/// two neighbouring positions; any other count returns zero, which looks the same as a parsed
	/// (0,0,0,0).
	/// </summary>
	public static RectInt TryParse(string str)
	{
		List<int>	posList	= StringUtility.Split(str, 0, str.Length, ','); //区切り文字で区切る

		if (posList.Count == 5)
		{
			int	x1	= StringUtility.ToInt(str, posList[0] + 1, posList[1]);
			int	y1	= StringUtility.ToInt(str, posList[1] + 1, posList[2]);
			int	x2	= StringUtility.ToInt(str, posList[2] + 1, posList[3]);
			int	y2	= StringUtility.ToInt(str, posList[3] + 1, posList[4]);

			return new RectInt(x1, y1, x2, y2);
		}

		return zero;
	}
}

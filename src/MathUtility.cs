/*
 * Static helpers for Unity math: packing chars and colors into 32-bit values, angle wrapping,
 * corners and edges of axis-aligned boxes, rotation matrices built from Euler angles or an axis,
 * and bounds carried through a matrix. Each method works only on its arguments and returns a new
 * value or writes through ref/out parameters. UintToColor is the exception: it keeps a one-entry
 * cache in two static fields that every caller shares.
 */
using UnityEngine;

public class MathUtility {
	
	/// <summary>
	/// Packs a into the lowest byte and d into the highest, so ('A','B','C','D') gives 0x44434241;
	/// each char is expected to be below 256, or its high bits overlap the next char's byte.
	/// </summary>
	public static uint MakeFourCC(char a,char b,char c,char d)
	{
		uint t;
		t=(uint)a|((uint)b<<8)|((uint)c<<16)|((uint)d<<24);
		return t;
	}
	public static float AngleDistance(float fCurrent,float fOld)
	{
		// Moves fCurrent by one full turn at most, so its distance from fOld falls within ±180
		// when the raw difference is under 540; e.g. current 350, old 10: diff 340 > 180, so -10
		// is returned.
		float diff=fCurrent-fOld;
		if(diff<(-180.0f)) return fCurrent+360.0f;
		else if(diff>180.0f) return fCurrent-360.0f;
		else return fCurrent;
	}
	
	/// <summary>
	/// Bit 0 of the index picks max x, bit 1 max y and bit 2 max z, so index 5 (binary 101) is
	/// (max.x, min.y, max.z).
	/// </summary>
	public static Vector3 GetBoundsVertex(ref Bounds bounds,int iIndex)
	{
		switch(iIndex)
		{
		case 0:return new Vector3(bounds.min.x,bounds.min.y,bounds.min.z);
		case 1:return new Vector3(bounds.max.x,bounds.min.y,bounds.min.z);
		case 2:return new Vector3(bounds.min.x,bounds.max.y,bounds.min.z);
		case 3:return new Vector3(bounds.max.x,bounds.max.y,bounds.min.z);
		case 4:return new Vector3(bounds.min.x,bounds.min.y,bounds.max.z);
		case 5:return new Vector3(bounds.max.x,bounds.min.y,bounds.max.z);
		case 6:return new Vector3(bounds.min.x,bounds.max.y,bounds.max.z);
		case 7:return new Vector3(bounds.max.x,bounds.max.y,bounds.max.z);
		}
		// Indexes outside 0..7 fall through to the origin rather than throwing.
		return new Vector3(0,0,0);
	}
	
    public  static  Vector3  RotateVector(Quaternion q, Vector3 v)
	{
	    // Computes v + 2·q.xyz × (q.xyz × v + w·v), which equals q * v only for a unit quaternion.
	    Vector3 qvec = new Vector3(q.x, q.y, q.z);
	    Vector3 cross = Vector3.Cross(qvec, v);
	    cross = q.w * v + cross;
	    Vector3 cross2 = Vector3.Cross(qvec, cross);
	    cross2 = cross2 * 2.0f + v;
	
	    return cross2;
	}
	
	public static void GetBoundsEdge(int iIndex,ref Bounds bounds,ref Vector3 vEdge0,ref Vector3 vEdge1)
	{
		//0:Left-Bottom  1:Left-Top  2:Right-Top  3:Right-Bottom
		switch(iIndex)
		{
		// Cases 0-3 walk the min-z face as a closed loop, each edge starting where the previous
		// one ended; cases 4-7 repeat that loop on the max-z face.
		case 0:vEdge0=new Vector3(bounds.min.x,bounds.min.y,bounds.min.z);
				vEdge1=new Vector3(bounds.max.x,bounds.min.y,bounds.min.z);break;
		case 1:vEdge0=new Vector3(bounds.max.x,bounds.min.y,bounds.min.z);
				vEdge1=new Vector3(bounds.max.x,bounds.max.y,bounds.min.z);break;
		case 2:vEdge0=new Vector3(bounds.max.x,bounds.max.y,bounds.min.z);
				vEdge1=new Vector3(bounds.min.x,bounds.max.y,bounds.min.z);break;
		case 3:vEdge0=new Vector3(bounds.min.x,bounds.max.y,bounds.min.z);
				vEdge1=new Vector3(bounds.min.x,bounds.min.y,bounds.min.z);break;
		case 4:vEdge0=new Vector3(bounds.min.x,bounds.min.y,bounds.max.z);
				vEdge1=new Vector3(bounds.max.x,bounds.min.y,bounds.max.z);break;
		case 5:vEdge0=new Vector3(bounds.max.x,bounds.min.y,bounds.max.z);
				vEdge1=new Vector3(bounds.max.x,bounds.max.y,bounds.max.z);break;
		case 6:vEdge0=new Vector3(bounds.max.x,bounds.max.y,bounds.max.z);
				vEdge1=new Vector3(bounds.min.x,bounds.max.y,bounds.max.z);break;
		case 7:vEdge0=new Vector3(bounds.min.x,bounds.max.y,bounds.max.z);
				vEdge1=new Vector3(bounds.min.x,bounds.min.y,bounds.max.z);break;
		// Cases 8-11 are the four edges along z that join matching corners of the two faces.
		case 8:vEdge0=new Vector3(bounds.min.x,bounds.min.y,bounds.min.z);
				vEdge1=new Vector3(bounds.min.x,bounds.min.y,bounds.max.z);break;
		case 9:vEdge0=new Vector3(bounds.max.x,bounds.min.y,bounds.min.z);
				vEdge1=new Vector3(bounds.max.x,bounds.min.y,bounds.max.z);break;
		case 10:vEdge0=new Vector3(bounds.max.x,bounds.max.y,bounds.min.z);
				vEdge1=new Vector3(bounds.max.x,bounds.max.y,bounds.max.z);break;
		case 11:vEdge0=new Vector3(bounds.min.x,bounds.max.y,bounds.min.z);
				vEdge1=new Vector3(bounds.min.x,bounds.max.y,bounds.max.z);break;
		// Indexes outside 0..11 return a zero-length edge at the origin.
		default:
			vEdge0=new Vector3(0,0,0);
			vEdge1=new Vector3(0,0,0);break;
		}
	}
	
	public static Vector3 EulerAngleToDirection(Vector3 vEulerAngle)
	{
		Matrix4x4 matrix;
		MatrixRotation(out matrix,vEulerAngle);
		// Column 2 is the image of (0,0,1), that is (cos x·sin y, -sin x, cos x·cos y); e.g.
		// angles (0,90,0) give (1,0,0).
		return matrix.GetColumn(2);
	}
	
	public static void MatrixRotation(out Matrix4x4 m,Vector3 vEulerAngle)
	{
		// Angles are in degrees; the entries written below equal Ry·Rx·Rz, so z is applied first,
		// then x, then y, with no translation and m33 = 1.
		float s1 = Mathf.Sin(vEulerAngle.x * Mathf.Deg2Rad);
		float s2 = Mathf.Sin(vEulerAngle.y * Mathf.Deg2Rad);
		float s3 = Mathf.Sin(vEulerAngle.z * Mathf.Deg2Rad);
		float c1 = Mathf.Cos(vEulerAngle.x * Mathf.Deg2Rad);
		float c2 = Mathf.Cos(vEulerAngle.y * Mathf.Deg2Rad);
		float c3 = Mathf.Cos(vEulerAngle.z * Mathf.Deg2Rad);
		m.m00 = c2*c3 + s1*s2*s3;
		m.m10 = c1*s3;
		m.m20 = -s2*c3 +s1*c2*s3;
		m.m30 = 0;
		m.m01 = -c2*s3 + s1*s2*c3;
		m.m11 = c1*c3;
		m.m21 = s2*s3 + s1*c2*c3;
		m.m31 = 0;
		m.m02 = c1*s2;
		m.m12 = -s1;
		m.m22 = c1*c2;
		m.m32 = 0;
		m.m03 = 0;
		m.m13 =0;
		m.m23 = 0;
		m.m33 = 1;
	}
	
	public static void MatrixRotationAxis(ref Matrix4x4 m,Vector3 vAxis,float fAngle)
	{
		// Unlike MatrixRotation, fAngle is in radians; the axis is normalized here, so its length
		// does not matter, but a zero axis gives no usable rotation.
		Vector3 v = vAxis.normalized;
        float s = Mathf.Sin(fAngle);
        float c = Mathf.Cos(fAngle);
        float x = v.x;
        float y =  v.y;
        float z = v.z;
		
		// Rodrigues' rotation formula written entry by entry; m03, m13 and m23 are never assigned,
		// so the caller's translation column stays as it was.
		m.m00 = x * x * (1 - c) + c;
        m.m10 = x*y*(1-c) +z *s;
        m.m20 = x*z*(1-c) - y*s;
        m.m30 = 0;
		
        m.m01 = y*x*(1-c) -z*s;
        m.m11= y*y*(1-c) + c;
        m.m21 = y*z*(1-c) +x*s;
        m.m31 = 0;
		
        m.m02 =z*x*(1-c)+y*s;
        m.m12= z*y*(1-c) - x*s;
        m.m22 = z*z*(1-c) +c;
		m.m32 = 0;
		
        m.m30 =0;
        m.m31 = 0;
        m.m32 =0;
        m.m33=1;
	}
	
	public static Bounds MultiplyBounds( Bounds srcBounds, Matrix4x4 mat )
	{
	    Bounds dstBounds;
		dstBounds = new Bounds();
	    // Start box AT the world offset...
		dstBounds.center = mat.MultiplyPoint( srcBounds.center );
		dstBounds.extents = Vector3.zero;
	
	    // Update extents based on the OBB (this method is like doing an abs() on the rotation matrix).
	    float[] values = new float[] { -1.0f, 1.0f };
	    for( int ix = 0; ix < 2; ix++ )
	    {
	        for( int iy = 0; iy < 2; iy++ )
	        {
	            for( int iz = 0; iz < 2; iz++ )
	            {
	                // OR: dstBounds.Encapsulate( mat.MultiplyPoint( position ) ), but we don't have 
	                // position values for our source's corners... so we need to do this instead:
	                // Using the original MeshFilter "untransformed" mesh's extends, transform by the matrix...
					Vector3 MergeVector=mat.MultiplyVector(new Vector3(values[ix]*srcBounds.extents.x,values[iy]*srcBounds.extents.y,values[iz]*srcBounds.extents.z));
					MergeVector.x=Mathf.Abs(MergeVector.x);
					MergeVector.y=Mathf.Abs(MergeVector.y);
					MergeVector.z=Mathf.Abs(MergeVector.z);
					// Extents become the largest absolute component over all eight transformed
					// corner offsets; e.g. extents (1,2,0) rotated 90° about z give (2,1,0).
					dstBounds.extents=Vector3.Max(dstBounds.extents,MergeVector);
	            }
	        }
	    }
		
	    return dstBounds;
	}
	
	public static Vector3 TransformPlane(Matrix4x4 matrix,Vector3 vSrc)
	{
		Vector3 vDst=Vector3.zero;
		// Multiplies by the transpose of the upper 3x3, which undoes a pure rotation, and adds the
		// bottom-row terms m30..m32 (zero in the matrices built above) rather than the translation
		// column.
		vDst.x=vSrc.x*matrix.m00+vSrc.y*matrix.m10+vSrc.z*matrix.m20+matrix.m30;
		vDst.y=vSrc.x*matrix.m01+vSrc.y*matrix.m11+vSrc.z*matrix.m21+matrix.m31;
		vDst.z=vSrc.x*matrix.m02+vSrc.y*matrix.m12+vSrc.z*matrix.m22+matrix.m32;
		return vDst;
	}
	
	public static float GetProjectScale(Camera camera,Vector3 vWorldPos)
	{	
		//Calculate the screen pos to object
		Vector3 vPos=camera.transform.position;
		// The reference point sits 10 units ahead of the camera and 1 unit to its right; its pixel
		// distance from the screen center is the baseline length.
		Vector3 tmp=vPos+10*camera.transform.forward+camera.transform.right;
		
		//Calculate the screen pos
		Vector3 tmpScreenPos=camera.WorldToScreenPoint(tmp);
		Vector3 center=new Vector3((float)camera.pixelWidth*0.5f,(float)camera.pixelHeight*0.5f,tmpScreenPos.z);
		float fDist1=(tmpScreenPos-center).magnitude;
		
		//Object screen pos
		Vector3 vScreenPos=camera.WorldToScreenPoint(vWorldPos);
		
		Vector3 vTmp=vWorldPos+camera.transform.right;
		Vector3 vNewScreenPos=camera.WorldToScreenPoint(vTmp);
		// Pixel length of one world unit to the camera's right, measured at the object.
		float fDist2=(vNewScreenPos-vScreenPos).magnitude;
		
		// The ratio is about 1 for an object 10 units ahead and, with a perspective camera, about
		// 0.5 at 20 units.
		float fScale=fDist2/fDist1;
		return fScale;
	}
	
	public static void FindBestAxisVectors(ref Vector3 src, ref Vector3 Axis1, ref Vector3 Axis2)
	{
        float NX = Mathf.Abs(src.x);
		float NY = Mathf.Abs(src.y);
		float NZ = Mathf.Abs(src.z);
		
		// Find best basis vectors.
		if(NZ>NX&&NZ>NY)	
			Axis1=new Vector3(1,0,0);
		else 
			Axis1=new Vector3(0,0,1);

		// Removes the src component (Gram-Schmidt); this and the cross product give an orthonormal
		// pair only when src has unit length, e.g. src (0,0,1) yields Axis1 (1,0,0) and Axis2
		// (0,-1,0).
		Axis1 = (Axis1-src*Vector3.Dot(Axis1,src)).normalized;
		Axis2 = Vector3.Cross(Axis1, src);
	}
	
	/// <summary>
	/// Compare Color
	/// </summary>
	public static bool CompareColor(Color32 a,Color32 b)
	{
		if(a.a==b.a&&a.r==b.r&&a.g==b.g&&a.b==b.b) return true;
		return false;
	}
	
	public  static Color32 MultiplyColor(Color32 a,Color32 b)
	{
		Color32 color;
		// Each channel is a*b/255, truncated by the byte cast: 128 and 128 give 64, and 255 leaves
		// the other channel unchanged.
		color.a=(byte)((float)a.a*(float)b.a/255.0f);
		color.r=(byte)((float)a.r*(float)b.r/255.0f);
		color.g=(byte)((float)a.g*(float)b.g/255.0f);
		color.b=(byte)((float)a.b*(float)b.b/255.0f);
		return color;
	}
	public static Color32 ColorToGray(Color32 uc)
	{
	    Color c=(Color)uc;
	    // Luma weights 0.299/0.587/0.114; the input alpha is dropped and the result is fully
	    // opaque.
	    float gray=c.r*0.299f+c.g*0.587f+c.b*0.114f; 
	    return (Color32)(new Color(gray ,gray ,gray ,1));
	}
	
	public static Color32 Color32Range(Color32 a,Color32 b)
	{
		Color32 color;
		// The bytes widen to Unity's int Random.Range, whose upper bound is exclusive: 10 and 20
		// give 10..19, and equal bounds return that value.
		color.a = (byte)UnityEngine.Random.Range (a.a,b.a);
		color.r = (byte)UnityEngine.Random.Range (a.r,b.r);
		color.g = (byte)UnityEngine.Random.Range (a.g,b.g);
		color.b = (byte)UnityEngine.Random.Range (a.b,b.b);
		return color;
	}
	public static Vector3 AlignVector (Vector3 vSrc,float fAlign)
	{
		Vector3 vDst = new Vector3();		
		// FloorToInt rounds toward negative infinity, so with fAlign 0.5, 2.7 becomes 2.5 and -0.2
		// becomes -0.5.
		vDst.x = Mathf.FloorToInt(vSrc.x/fAlign) * fAlign;
		vDst.y = Mathf.FloorToInt(vSrc.y/fAlign) * fAlign;
		vDst.z = Mathf.FloorToInt(vSrc.z/fAlign) * fAlign;
		return vDst;
	}
	public static Rect ConvertToPixels (Rect rect, int width, int height, bool round) 
	{
		Rect rect2 = rect;
		if (round)
		{
			// rect2 starts in normalized units, so setting xMin before xMax keeps the right edge
			// intact; e.g. (0.25,0.5,0.5,0.25) on 800x600 becomes xMin 200, xMax 600, yMin 300,
			// yMax 450.
			rect2.xMin = (float)Mathf.RoundToInt(rect.xMin * width);
			rect2.xMax = (float)Mathf.RoundToInt(rect.xMax * width);
			rect2.yMin = (float)Mathf.RoundToInt(rect.yMin * height);
			rect2.yMax = (float)Mathf.RoundToInt(rect.yMax * height);
		}
		else
		{
			rect2.xMin = rect.xMin * width;
			rect2.xMax = rect.xMax * width;
			rect2.yMin = rect.yMin * height;
			rect2.yMax = rect.yMax * height;
		}
		return rect2;
	}
	
	/// <summary>
	/// Color32 To unit32
	/// </summary>
	public static uint Color32ToUnit (Color32 clr)
	{
		uint n = 0;
		// Packs as ARGB with alpha in the top byte, so r 0x11, g 0x22, b 0x33, a 0xFF give
		// 0xFF112233; UintToColor reads this layout back.
		n |= (uint)(clr.a << 24);
		n |= (uint)(clr.r << 16);
		n |= (uint)(clr.g << 8);
		n |= (uint)(clr.b);
		return n;
	}
	
	/// <summary>
	/// Key and value of a one-entry cache shared by all callers; they start as 0xffffffff and
	/// white, which agree, so the first call with that key already hits.
	/// </summary>
	static uint s_LastuiColor = 0xffffffff;
	static Color s_LastFloatColor = Color.white;
	public static Color UintToColor(uint uc)
	{
		// A repeated value returns the cached struct; Color is a value type, so callers get their
		// own copy.
		if(uc == s_LastuiColor)
		{
			return s_LastFloatColor;
		}
		s_LastuiColor = uc;
		
		const float inv = (1.0f/255.0f);
		
		s_LastFloatColor.a = (float)((uc & 0xff000000) >> 24)*inv;
		s_LastFloatColor.r = (float)((uc & 0x00ff0000) >> 16)*inv;
		s_LastFloatColor.g = (float)((uc & 0x0000ff00) >> 8)*inv;
		s_LastFloatColor.b = (float)((uc & 0x000000ff))*inv;
		
		return s_LastFloatColor;
	}
	
}

using UnityEngine;
using System;
using System.Linq;
using System.Reflection;

public class MathMy
{
	public const float				Float_Tolerance_Compare_To_Zero = 0.0001f;
	public const float				Float_Tolerance_Compare_Equ_Float = 0.0001f;
	public const float				Float_Std_Tolerance = 0.0001f;
	
	public static float				Float_Huge = 10000000000.0f;
	public static float				Ang_MathError_For_Equ_Small = 0.001f;	// for float angles comparing

	public static bool				I2B(int i)
	{
		if (i == 0)
		{
			return false;
		}
		return true;
	}
	public static int				B2I (bool b)
	{
		if (b)
		{
			return 1;
		}
		return 0;
	}
	public static float				I2F(int i)
	{
		return (float)i;
	}
	public static int				F2I(float b)
	{
		return (int)b;
	}

	public static float				Float_Fraction(float f)
	{
		float ff = Mathf.Abs(f);
		int fff = Mathf.FloorToInt(ff);
		float ffff = ff - fff;
		return ffff;
	}
	public float					Float_FractionalPart(float f)
	{
		return Float_Fraction(f);
	}

	[Obsolete("C# byte<-byte Unity3D compile bug")]
	public static int				Xor(int a, int b)
	{
		return ((a | b) & ~(a & b));
	}
	public static float				F_WihtAdd_And_More0(float f, float addToF)
	{
		f += addToF;
		if (f < 0)
		{
			f = 0;
		}
		return f;
	}
	public static float				MoveValueTo(float current, float target, float stepAbs)
	{
		if (stepAbs < 0)
		{
			Debug.LogError("MoveValueTo. stepAbs<0. Setting to Abs(). stepAbs=" + stepAbs);
			stepAbs = Mathf.Abs(stepAbs);
		}

		if (current < target)
		{
			current += stepAbs;
			if (current > target)
			{
				current = target;
			}
		}
		else
		{
			current -= stepAbs;
			if (current < target)
			{
				current = target;
			}
		}
		return current;
	}
	public static float				Move_Angle_ValueTo(float current, float target, float stepAbs)
	{
		current = Angle_ToPlusMinus180(current);
		target = Angle_ToPlusMinus180(target);
		if (target - current > 180) target -= 360;
		if (target - current < -180) target += 360;

		return Angle_ToPlusMinus180(MoveValueTo(current, target, stepAbs));
	}

	/// <summary>
	/// same with Mathf.PingPong, but returns value for +- length
	/// </summary>
	/// <param name="t"></param>
	/// <param name="length"></param>
	/// <returns></returns>
	public static float				PingPong_AlsoNeg(float t, float length)
	{
		if (length < 0)
		{
			float ret = Mathf.PingPong(t, Mathf.Abs(length));
			return -ret;
		}
		return Mathf.PingPong(t, length);
	}

	public static Rect				Rect_CentreInRect(float rW, float rH, Rect rIn)
	{
		Rect ret = new Rect(
			rIn.x + rIn.width / 2 - rW / 2,
			rIn.y + rIn.height / 2 - rH / 2,
			rW,
			rH);
		return ret;
	}
	public static Rect				Rect_CentreInRect(Rect r, Rect rIn)
	{
		return Rect_CentreInRect(r.width, r.height, rIn);
	}
	public static Rect				Rect_X_Plus(Rect rSrc, int x_to_Add)
	{
		Rect ret = rSrc;
		ret.x += x_to_Add;
		return ret;
	}
	public static bool				Rect3DCenterSize_Point_IsIn(Vector3 p, Vector3 rCentre,  Vector3 rSize)
	{
		Vector3 rInHalfSize = rSize / 2;
		if (p.x < rCentre.x - rInHalfSize.x)
		{
			return false;
		}
		if (p.y < rCentre.y - rInHalfSize.y)
		{
			return false;
		}
		if (p.z < rCentre.z - rInHalfSize.z)
		{
			return false;
		}
		if (p.x > rCentre.x + rInHalfSize.x)
		{
			return false;
		}
		if (p.y > rCentre.y + rInHalfSize.y)
		{
			return false;
		}
		if (p.z > rCentre.z + rInHalfSize.z)
		{
			return false;
		}
		return true;
	}

	public static float				Acos(float v)
	{
		if (v > 1 || v < -1)
		{
			Debug.LogError("Acos. Invalide v = " + v);
			return 0;
		}
		return Mathf.Acos(v);
	}
	public static float				Asin(float v)
	{
		if (v > 1 || v < -1)
		{
			Debug.LogError("Asin. Invalide v = " + v);
			return 0;
		}
		return Mathf.Asin(v);
	}
	
	/// <summary>
	/// use step. only part of f is used
	/// 
	/// 
	/// 3AP - to 3 after point
	/// 
	/// old name - RoundingF_Use_3_AfterPoint
	/// 
	/// </summary>
	/// <param name="f"></param>
	/// <param name="step"></param>
	/// <returns></returns>
	public static float				Float_AroundToSteps_3AP(float f, float step)
	{
		int fI = (int)(f * 1000);
		int stepI = (int)(step * 1000);
		fI /= stepI;
		fI *= stepI;
		float retF = fI;
		retF /= 1000;
		return retF;
	}
	
	/// <summary>
	/// with ignor z
	/// </summary>
	/// <param name="v1"></param>
	/// <param name="v2"></param>
	/// <returns></returns>
	public static float				Vector_Distance_X_Y(Vector3 v1, Vector3 v2)
	{
		return Vector2.Distance(new Vector2(v1.x, v1.y), new Vector2(v2.x, v2.y));
	}
	/// <summary>
	/// with ignor y
	/// But it is easier for human with "Z" attention
	/// </summary>
	/// <param name="v1"></param>
	/// <param name="v2"></param>
	/// <returns></returns>
	public static float				Vector_Distance_X_AttentionZ(Vector3 v1, Vector3 v2)
	{
		return Vector2.Distance(new Vector2(v1.x, v1.z), new Vector2(v2.x, v2.z));
	}
	
	//	Return - a1 and a2 differ no more than Ang_MathError_For_Equ_Small
	public static bool				Angle_Equ_0_WithSmallError(float a1)
	{
		if (AnglesDifferenceAbs(a1, 0) > Ang_MathError_For_Equ_Small)
		{
			return false;
		}
		return true;
	}
	public static bool				Angle_Equ_WithMathError(float a1, float a2, float mathError)
	{
		if (AnglesDifferenceAbs(a1, a2) > mathError)
		{
			return false;
		}
		return true;
	}
	//	return - the angles of all the coordinates are equs
	public static bool				Vector3_Angle_Equal_WithMathError(Vector3 v1, Vector3 v2, float mathError)
	{
		if (AnglesDifferenceAbs(v1.x, v2.x) > mathError)
		{
			return false;
		}
		if (AnglesDifferenceAbs(v1.y, v2.y) > mathError)
		{
			return false;
		}
		if (AnglesDifferenceAbs(v1.z, v2.z) > mathError)
		{
			return false;
		}
		return true;
	}
	public static bool				Vector3_Angle_Equal_WithMathError(Vector3 v1, Vector3 v2)
	{
		return Vector3_Angle_Equal_WithMathError(v1, v2, Ang_MathError_For_Equ_Small);
	}
	public static Vector3			Vector3F(float f)
	{
		return new Vector3(f, f, f);
	}
	public static bool				Vector3_Equal_WithMathError(Vector3 v1, Vector3 v2, float mathError)
	{
		if (Mathf.Abs(v1.x - v2.x) > mathError)
		{
			return false;
		}
		if (Mathf.Abs(v1.y - v2.y) > mathError)
		{
			return false;
		}
		if (Mathf.Abs(v1.z - v2.z) > mathError)
		{
			return false;
		}
		return true;
	}
	public static bool				Vector3_Equal_WithMathError_(Vector3 v1, Vector3 v2)
	{
		return Vector3_Equal_WithMathError(v1, v2, Float_Tolerance_Compare_Equ_Float);
	}
	public static Vector3			Vector3_Multiply_Each_Coordinate(Vector3 v1, Vector3 v2)
	{
		Vector3 ret;
		ret.x = v1.x * v2.x;
		ret.y = v1.y * v2.y;
		ret.z = v1.z * v2.z;
		return ret;
	}

	public static Vector3			Vector3_Mul_Coo(Vector3 v1, Vector3 v2)
	{
		return Vector3_Multiply_Each_Coordinate(v1, v2);
	}
	public static Vector3			Vector3_Divide_Each_Coordinate(Vector3 v1, Vector3 v2)
	{
		Vector3 ret;
		ret.x = v1.x / v2.x;
		ret.y = v1.y / v2.y;
		ret.z = v1.z / v2.z;
		return ret;
	}

	public static Vector3			Vector3_Div_Coo(Vector3 v1, Vector3 v2)
	{
		return Vector3_Divide_Each_Coordinate(v1, v2);
	}
	public static Vector3			Vector3_Add_Each_Coordinate(Vector3 v1, Vector3 v2)
	{
		Vector3 ret;
		ret.x = v1.x + v2.x;
		ret.y = v1.y + v2.y;
		ret.z = v1.z + v2.z;
		return ret;
	}
	
	public static Vector3			Vector3_Add_Coo(Vector3 v1, Vector3 v2)
	{
		return Vector3_Add_Each_Coordinate(v1, v2);
	}
	public static Vector3			Vector3_Sub_Each_Coordinate(Vector3 v1, Vector3 v2)
	{
		Vector3 ret;
		ret.x = v1.x - v2.x;
		ret.y = v1.y - v2.y;
		ret.z = v1.z - v2.z;
		return ret;
	}

	public static Vector3			Vector3_Sub_Coo(Vector3 v1, Vector3 v2)
	{
		return Vector3_Sub_Each_Coordinate(v1, v2);
	}
	public static Vector3			Vector3_MulByScale(Vector3 v1, Vector3 v2)
	{
		return Vector3_Multiply_Each_Coordinate(v1, v2);
	}
	/// <summary>
	/// ScalarMul scalar multiplication
	/// 
	/// return = x1*x2 + y1*y2 + z1*z2
	/// gives the length of the vector. use magnitude
	/// </summary>
	/// <param name="v1"></param>
	/// <param name="v2"></param>
	/// <returns></returns>
	public static float				Vector3_ScalarMul(Vector3 v1, Vector3 v2)
	{
		return v1.x * v2.x + v1.y * v2.y + v1.z * v2.z;
	}
	public static float				Vector3_Cos(Vector3 v1, Vector3 v2)
	{
		float mod1 = v1.magnitude;
		float mod2 = v2.magnitude;
		if (mod1 == 0 || mod2 == 0)
		{
			return 0;
		}

		float cos = Vector3_ScalarMul(v1, v2) / (mod1 * mod2);
		//if trouble,  1,00000012
		if (cos > 1)
		{
			if (cos > 1.001)
			{
				Debug.LogError("Vector3_Cos. Cos > 1.001. Cos = " + cos);
			}
			cos = 1;		
		}
		if (cos < -1)
		{
			if (cos < -1.001)
			{
				Debug.LogError("Vector3_Cos. Cos < -1.001. Cos = " + cos);
			}
			cos = -1;	
		}
		return cos;
	}
	//	Return Angle in 0..180. Degree
	public static float				Vector3_Angle_0_180(Vector3 v1, Vector3 v2)
	{
		float cos = Vector3_Cos(v1, v2);
		return Acos(cos) * Mathf.Rad2Deg;
	}

	public static float				Angle_ToPlusMinus180(float ang)
	{
		if (ang > 360 || ang < -360)
		{
			ang = Mathf.Sign(ang) * (Mathf.Abs(ang) % 360);
		}

		if (ang < 0)
		{
			if (ang < -180)
			{
				ang = 360 + ang;
			}
		}
		else
		{
			if (ang > 180)
			{
				ang -= 360;
			}
		}

		return ang;
	}
	public static float				Angle_Add_Strict(float a, float add)
	{
		a += add;
		if (a < -360)
		{
			a += 360;
		}
		if (a > 360)
		{
			a -= 360;
		}
		return a;
	}
	public static float				AnglesDifferenceAbs(float a1, float a2)
	{
		a1 %= 360;
		a2 %= 360;
		float difference = Mathf.Abs(a1 - a2) % 360;
		if (difference > 180)
		{
			difference = 360 - difference;
		}
		return difference;
	}
	//	return point inside [vFrom; vTo]
	public static Vector3			InterpolateInsideLinear(Vector3 vFrom, Vector3 vTo, float coeffInside)
	{
		Vector3 ret;
		ret.x = vFrom.x + (vTo.x - vFrom.x) * coeffInside;
		ret.y = vFrom.y + (vTo.y - vFrom.y) * coeffInside;
		ret.z = vFrom.z + (vTo.z - vFrom.z) * coeffInside;
		return ret;
	}
	
	public static float				InterpolateInsideLinear_Angle(float aFrom, float aTo, float coeffInside)
	{
		float ret = Mathf.LerpAngle(aFrom, aTo, coeffInside);
		return ret;
	}
	
	public static Vector3			InterpolateInsideLinear_Angle(Vector3 vFrom, Vector3 vTo, float coeffInside)
	{
		Vector3 ret;
		ret.x = InterpolateInsideLinear_Angle(vFrom.x, vTo.x, coeffInside);
		ret.y = InterpolateInsideLinear_Angle(vFrom.y, vTo.y, coeffInside);
		ret.z = InterpolateInsideLinear_Angle(vFrom.z, vTo.z, coeffInside);
		return ret;
	}
	/// <summary>
	/// Calculation of the normal vector of a plane from three points
	/// Calculation of a normal vector from three points
	/// Нормализован ли результат - НЕ ТОЧНО
	/// </summary>
	/// <param name="a">A.</param>
	/// <param name="b">B.</param>
	/// <param name="c">C.</param>
	public static Vector3			Normal_From3Points(Vector3 a, Vector3 b, Vector3 c)
	{
		// для наглядности
		float x1 = b.x - a.x;
		float x2 = c.x - a.x;
		
		float y1 = b.y - a.y;
		float y2 = c.y - a.y;
		
		float z1 = b.z - a.z;
		float z2 = c.z - a.z;
		
		Vector3 n;
		n.x = y1 * z2 - z1 * y2;
		n.y = z1 * x2 - x1 * z2;
		n.z = x1 * y2 - y1 * x2;
		//нормализуем его
		n.Normalize();
		return n;
	}

	/// <summary>
	/// Расчет параметра D плоскости
	/// </summary>
	/// <param name="M">одна из точек плоскости</param>
	/// <param name="N">Calculate Normal</param>
	public static float				Plane_Calculate_D(Vector3 m, Vector3 n)
	{
		return -(m.x * n.x + m.y * n.y + m.z * n.z);
	}

	/// <summary>
	/// Вычисление параметров плоскости.
	/// </summary>
	/// <param name="M">одна из точек плоскости</param>
	/// <param name="N">Calculate Normal</param>
	public static Vector4			Plane_Calculate(Vector3 m, Vector3 n)
	{
		Vector4 vec;
		vec.x = n.x;
		vec.y = n.y;
		vec.z = n.z;
		vec.w = Plane_Calculate_D(m, n);
		return vec;
	}

	/// <summary>
	/// Вычисление параметров плоскости по трем точкам.
	/// </summary>
	/// <returns>The plane by three point.</returns>
	/// <param name="p1">One of the points of the plane</param>
	/// <param name="p2">The second of the points of the plane</param>
	/// <param name="p3">The third of the points of the plane</param>
	public static Vector4			Plane_Calculate_By_PointTwoVectors(Vector3 p,
		Vector3 v1,
		Vector3 v2)
	{
		Vector3 n = Normal_From3Points(p, p + v1, p + v2);
		return Plane_Calculate(p, n);
	}

	/// <summary>
	/// Проецирование точки на плоскость.
	/// </summary>
	/// <returns>The 2 plane.</returns>
	/// <param name="plane">Plane</param>
	/// <param name="p">are designed.</param>
	public static Vector3			Point_2_Plane_Projection(Vector4 plane, Vector3 p)
	{
		float t;
		float tControl;
		float d = plane.w;
		Vector3 n = new Vector3(plane.x, plane.y, plane.z);
		//вычисление параметра t
		t = n.x * p.x + n.y * p.y + n.z * p.z + d;
		Vector3 q;
		// вычисление точки пересечения.
		q.x = p.x + t * n.x;
		q.y = p.y + t * n.y;
		q.z = p.z + t * n.z;
		// t>0 пересечение перед, t<0 пересечение за плоскостью 
		// для контроля
		tControl = n.x * q.x + n.y * q.y + n.z * q.z + d;
		//проверется направление пересечения
		if (Mathf.Abs(tControl) > t)
		{
			q.x = p.x - t * n.x;
			q.y = p.y - t * n.y;
			q.z = p.z - t * n.z;
		}
		return q;
	}

	/// <summary>
	/// Вычисление нормали к вектору.
	/// Вектор - это разница между двумя точками.
	/// Можно найти один из перпендикуляров к вектору.
	/// </summary>
	/// <returns>The normal to vector.</returns>
	/// <param name="p1">The first point</param>
	/// <param name="p2">P2, the second point</param>
	public static Vector3			Vector_Get_Normal_To_Vector(Vector3 vec)// Вычисление нормали к вектору
	{
		Vector3 n = vec; //нормируем вектор
		n.Normalize();
		Vector4 plane = Plane_Calculate(new Vector3(0, 0, 0), n);
		//ищем произвольную точку для определения нормали
		Vector3 p = Point_2_Plane_Projection(plane, new Vector3(1, 1, 1));

		return p;
	}
	
	public class					CircleIntersectionReturn
	{
		//	линия может пересекаться как отрезком в 2 точках ("не снаружи"), так и в одной. Это будет справедливо также и для отрезка
		//
		//  Not return Right
		public bool					line_IntersectsByTangent = false;
		public Vector2					line_P1;
		public Vector2					line_P2;
		
		//	отрезок пересекает окружность 
		public bool					seg_IntersectsByTangent = false;
		//	обе точки пересечения попадают внутрь окружности
		public bool					seg_BothSidesInside = false;
		//	одна точка пересечения попадает внутрь окружности
		// Return Right
		public bool					seg_OneSideInside = false;
		public Vector2					seg_P1;
		public Vector2					seg_P2;
	}
	
	/// <summary>
	/// вернет, если пересечение будет не по касательной
	/// P1 всегда справа (or optimal) от P2
	/// </summary>
	/// <param name="p0"></param>
	/// <param name="p1"></param>
	/// <param name="c"></param>
	/// <param name="r"></param>
	public static bool				CircleLineIntersection(
		CircleIntersectionReturn ret,
		float r, Vector2 c,
		Vector2 p1, Vector2 p2)
	{
		p1 -= c;
		p2 -= c;
		float dx = p2.x - p1.x;
		float dy = p2.y - p1.y;
		float dr = Mathf.Sqrt(dx * dx + dy * dy);
		float d = p1.x * p2.y - p2.x * p1.y;
		float di = r * r * dr * dr - d * d;
		
		if (di < 0)
		{
			return false;
		}
		
		if (di == 0)
		{
			ret.line_IntersectsByTangent = true;
		}
		else
		{
			ret.line_IntersectsByTangent = false;
		}
		
		float squaredi = Mathf.Sqrt(di);
		float signy = 1;
		if (dy < 0)
		{
			signy = -1;
		}
		float sign__r_dy_dx_squareDI = signy * dx * squaredi;
		ret.line_P1.x = (d * dy + sign__r_dy_dx_squareDI) / (dr * dr);
		
		float absdy_squaredi = Mathf.Abs(dy) * squaredi;
		ret.line_P1.y = (-1 * d * dx + absdy_squaredi) / (dr * dr);

		if (!ret.line_IntersectsByTangent)
		{
			ret.line_P2.x = (d * dy - sign__r_dy_dx_squareDI) / (dr * dr);
			ret.line_P2.y = (-1 * d * dx - absdy_squaredi) / (dr * dr);
		}

		ret.line_P1 += c;
		if (!ret.line_IntersectsByTangent)
		{
			ret.line_P2 += c;
		}

		return true;
	}

	/// <summary>
	/// Intersection in XZ plane
	/// returned value has same Y as first param
	/// </summary>
	/// <returns>The box intersection.</returns>
	/// <param name="p0"></param>
	/// <param name="p1"></param>
	/// <param name="c"></param>
	/// <param name="r"></param>
	/// 
	public static bool				CircleLineIntersection_XZ(
		CircleIntersectionReturn ret,
		float r, Vector3 c, Vector3 p1, Vector3 p2)
	{
		return CircleLineIntersection
			(
				ret,
				r,
				new Vector2(c.x, c.z),
				new Vector2(p1.x, p1.z),
				new Vector2(p2.x, p2.z)
				);
	}
	

	/// <summary>
	/// Вычисляем точки пересечения окр и отрезка; Calculate the points of intersection circle and line segment.
	/// </summary>
	/// <returns></returns>
	public static bool				CircleSegmentIntersection(
		CircleIntersectionReturn ret,
		float r, Vector2 c, Vector2 o1, Vector2 o2)
	{
		if (!CircleLineIntersection(ret, r, c, o1, o2))
		{
			return false;
		}
		
		ret.seg_IntersectsByTangent = false;
		ret.seg_BothSidesInside = false;
		ret.seg_OneSideInside = false;
		
		var a = Vector2.Distance(ret.line_P1, o1);
		var b = Vector2.Distance(ret.line_P1, o2);
		var d = Vector2.Distance(o1, o2);
		
		//по касательной?
		if (ret.line_IntersectsByTangent)
		{
			if (a > d)
			{
				return false;
			}
			if (b > d)
			{
				return false;
			}
			
			ret.seg_IntersectsByTangent = true;
			ret.seg_P1 = ret.line_P1;
			return true;
		}
		
		var aa = Vector2.Distance(ret.line_P2, o1);
		var bb = Vector2.Distance(ret.line_P2, o2);
		var dd = Vector2.Distance(ret.line_P1, ret.line_P2);
		
		var t = dd + d;
		
		if (a > t) //P1 is below the segment
		{
			return false;
		}
		if (b > t) //P1 is above the segment
		{
			return false;
		}
		if (aa > t) //P2 is below the segment
		{
			return false;
		}
		if (bb > t) //P2 is above the segment
		{
			return false;
		}

		if (d < r * 2 && a < dd && b < dd && aa < dd && bb < dd)
		{
			ret.seg_BothSidesInside = true;
			ret.seg_P1 = o1;
			ret.seg_P2 = o2;
			return true;
		}
		//точки пересечения в различных местах / Found that the intersection points in various places
		if (a < dd && aa < dd)
		{
			if (b >= dd || bb >= dd)
			{
				ret.seg_OneSideInside = true;
				ret.seg_P1 = o1;
				if (a < d && b < d)
				{
					ret.seg_P2 = ret.line_P1;
				}
				else
				{
					ret.seg_P2 = ret.line_P2;
				}
				return true;
			}
		}
		
		if (b < dd && bb < dd)
		{
			if (a >= dd || aa >= dd)
			{
				ret.seg_OneSideInside = true;
				ret.seg_P1 = o2;
				if (a < d && b < d)
				{
					ret.seg_P2 = ret.line_P1;
				}
				else
				{
					ret.seg_P2 = ret.line_P2;
				}
				return true;
			}
		}
		
		ret.seg_P1 = ret.line_P1;
		ret.seg_P2 = ret.line_P2;
		return true;
	}

	/// <summary>
	/// Вычисляем точки пересечения окр и отрезка; Calculate the points of intersection circle and line segment.
	/// returned values have same Y as p1
	/// </summary>
	/// <returns>The box intersection.</returns>
	/// <param name="p1">P1, the first point</param>
	/// <param name="p2">P2, the second point</param>
	/// <param name="c">point c</param>
	/// <param name="r">r, the radius circle</param>
	public static bool				CircleSegmentIntersection_XZ(
		CircleIntersectionReturn ret,
		float r, Vector3 c, Vector3 p1, Vector3 p2)
	{
		return CircleSegmentIntersection
			(
				ret,
				r,
				new Vector2(c.x, c.z),
				new Vector2(p1.x, p1.z),
				new Vector2(p2.x, p2.z));
	}

	[Obsolete("C# byte<-byte Unity3D compile bug")]
	public static byte				Xor_Byte(byte a, byte b)
	{
		int result1 = (int)(a | b);
		int result2 = (int)(~(a & b));
		byte result = (byte)(result1 & result2);
		return result;
	}
	
	public static byte				ROR_Byte(byte b)
	{
		if ((b & 1) == 0)
		{
			return (byte)(b >> 1);
		}
		return (byte)((b >> 1) | 0x80);
	}

	public static byte				ROR_Byte(byte b, int rotatecount)
	{
		if (rotatecount <= 0)
		{
			Debug.LogError("MathMy. ROL_Byte. rotatecount <=0 : " + rotatecount + ". [MathMy. " + MethodInfo.GetCurrentMethod().Name + "]");
		}
		while (rotatecount > 0)
		{
			b = MathMy.ROR_Byte(b);
			rotatecount --;
		}
		return b;
	}

	public static byte				ROL_Byte(byte b)
	{
		if ((b & 0x80) == 0)
		{
			return (byte)(b << 1);
		}
		return (byte)((b << 1) | 1);
	}
	public static byte				ROL_Byte(byte b, int rotatecount)
	{
		if (rotatecount <= 0)
		{
			Debug.LogError("MathMy. ROL_Byte. rotatecount <=0 : " + rotatecount + ". [MathMy. " + MethodInfo.GetCurrentMethod().Name + "]");
		}
		while (rotatecount > 0)
		{
			b = MathMy.ROL_Byte(b);
			rotatecount --;
		}
		return b;
	}
	/// <summary>
	/// whether f1 and f2 same with tolerance?
	/// 
	/// by default == (0)
	/// </summary>
	public static bool				Equ(float f1, float f2, float tolerance = 0)
	{
		if (Math.Abs(f1 - f2) <= tolerance)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// whether v1 and v2 same with tolerance?
	/// 
	/// by default == (0)
	/// </summary>
	public static bool				Equ(Vector3 v1, Vector3 v2, float tolerance = 0)
	{
		if (!Equ(v1.x, v2.x, tolerance))
		{
			return false;
		}
		if (!Equ(v1.y, v2.y, tolerance))
		{
			return false;
		}
		if (!Equ(v1.z, v2.z, tolerance))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// whether v1 and v2 same under XY with tolerance?
	/// 
	/// by default == (0)
	/// </summary>
	public static bool				Equ_XY(Vector3 v1, Vector3 v2, float tolerance = 0)
	{
		if (!Equ(v1.x, v2.x, tolerance))
		{
			return false;
		}
		if (!Equ(v1.y, v2.y, tolerance))
		{
			return false;
		}
		return true;
	}

	public static bool				Equ_StdTolerance(float f1, float f2)
	{
		return Equ(f1, f2, Float_Std_Tolerance);
	}
	public static bool				Equ_StdTolerance(Vector3 v1, Vector3 v2)
	{
		return Equ(v1, v2, Float_Std_Tolerance);
	}
	public static bool				Equ_XY_StdTolerance(Vector3 v1, Vector3 v2)
	{
		return Equ_XY(v1, v2, Float_Std_Tolerance);
	}

	/// <summary>
	/// whether f1 and f2 same. (std)
	/// </summary>
	public static bool				EquDouble(double d1, double d2, double tolerance = 0)
	{
		if (Math.Abs(d1 - d2) <= tolerance)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// whether f is zero?
	/// 
	/// by default == (0)
	/// </summary>
	public static bool				ZeroIs(float f, float tolerance = 0)
	{
		if (Math.Abs(f) <= tolerance)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// whether v is zero? every value same std
	/// 
	/// by default == (0)
	/// </summary>
	public static bool				ZeroIs(Vector3 v, float tolerance = 0)
	{
		return ZeroIs(v.x, tolerance)
			&& ZeroIs(v.y, tolerance)
				&& ZeroIs(v.z, tolerance);
	}

	public static bool				ZeroIs_StdTolerance(float f)
	{
		return ZeroIs(f, Float_Std_Tolerance);
	}
	public static bool				ZeroIs_StdTolerance(Vector3 v)
	{
		return ZeroIs(v.x, Float_Std_Tolerance)
			&& ZeroIs(v.y, Float_Std_Tolerance)
				&& ZeroIs(v.z, Float_Std_Tolerance);
	}

	/// <summary>
	/// whether v is zero? one point is Zero - all will be Zero
	/// 
	/// by default == (0)
	/// </summary>
	/// <param name="v"></param>
	/// <param name="tolerance"></param>
	/// <returns></returns>
	public static bool				ZeroIs_XY(Vector3 v, float tolerance = 0)
	{
		return (ZeroIs(v.x, tolerance)
			&& ZeroIs(v.y, tolerance));
	}
	
	public static bool				MoreZero_Is(out float vRet, float v, float valueIfNot, bool noError_If_Not = false)
	{
		bool ret = true;
		if (v <= 0)
		{
			if (!noError_If_Not)
			{
				Debug.LogError("MoreZero_Is. V <= 0 = " + v);
			}
			v = valueIfNot;
			ret = false;
		}
		vRet = v;
		return ret;
	}
	public static bool				MoreZero_Is(
		out Vector3 vRet,
		Vector3 v, Vector3 valueIfNot,
		bool noError_If_Not = false)
	{
		bool ret = true;
		if (v.x <= 0)
		{
			if (!noError_If_Not)
			{
				Debug.LogError("MoreZero_Is. V.x <= 0 = " + v.x);
			}
			v.x = valueIfNot.x;
			ret = false;
		}
		if (v.y <= 0)
		{
			if (!noError_If_Not)
			{
				Debug.LogError("MoreZero_Is. V.y <= 0 = " + v.y);
			}
			v.y = valueIfNot.y;
			ret = false;
		}
		if (v.z <= 0)
		{
			if (!noError_If_Not)
			{
				Debug.LogError("MoreZero_Is. V.x <= 0 = " + v.z);
			}
			v.z = valueIfNot.z;
			ret = false;
		}
		vRet = v;
		return ret;
	}

	public static float				Max3(float v1, float v2, float v3)
	{
		return Mathf.Max(Mathf.Max(v1, v2), v3);
	}

    [Obsolete("use Mathf.Max")]
    public static float             Max(float f1, float f2)
    {
        if (f1 > f2) return f1;
        return f2;
    }

    [Obsolete("use Mathf.Max")]
    public static float                     Max(float f1, float f2, float f3)
{
	if (f1 > f2)
	{
		if (f1 > f3)
        {
            return f1;
        }
        return f3;
	}
	if (f2 > f3)
    {
        return f2;
    }
    return f3;
}
	
	[Obsolete("use Mathf.Max")]
	public static float             Max(float f1, float f2, float f3, float f4)
{
        return Max(f1, Max(f2, f3, f4));
}
	
	[Obsolete("use Mathf.Min")]
	public static float             Min(float f1, float f2)
{
	if (f1 < f2) {
        return f1;
    }
    return f2;
}
	[Obsolete("use Mathf.Min")]
	public static float             Min(float f1, float f2, float f3)
{
	if (f1 < f2)
	{
		if (f1 < f3)
        {
            return f1;
        }
        return f3;
	}
	if (f2 < f3)
    {
        return f2;
    }
    return f3;
}
	[Obsolete("use Mathf.Min")]
	public static float             Min(float f1, float f2, float f3, float f4)
{
	return Min(f1, Min(f2, f3, f4));
}
	
	public static float             MinMax(bool minNeed, float f1, float f2)
{
	return minNeed ? Min(f1, f2) : Max(f1, f2);
}
	
	public static float             MinMax(bool minNeed, float f1, float f2, float f3)
{
	return minNeed ? Min(f1, f2, f3) : Max(f1, f2, f3);
}

	public static float				MinMax(bool minNeed, float f1, float f2, float f3, float f4)
{
	return minNeed ? Min(f1, f2, f3, f4) : Max(f1, f2, f3, f4);
}
	
	public static bool              Float_Is_Correct(float f, bool noErrorIfNot)
{
	if (Single.IsNaN(f))
	{
		if (!noErrorIfNot)
		{
			Debug.LogError("MathMy. Float_Is_Correct. f is Nan");
		}
		return false;
	}
	
	if (Single.IsPositiveInfinity(f))
	{
		if (!noErrorIfNot)
		{
			Debug.LogError("MathMy. Float_Is_Correct. f is PositiveInfinity");
		}
		return false;
	}
	
	if (Single.IsNegativeInfinity(f))
	{
		if (!noErrorIfNot)
		{
			Debug.LogError("MathMy. Float_Is_Correct. f is NegativeInfinity");
		}
		return false;
	}
	
	if (Single.IsInfinity(f))
	{
		if (!noErrorIfNot)
		{
			Debug.LogError("MathMy. Float_Is_Correct. f is infinity (C#)");
		}
		return false;
	}
	
	return true;
}
	
	public static bool              Vector2_Is_Correct(Vector2 v2, bool noErrorIfNot)
{
	if (!Float_Is_Correct(v2.x, noErrorIfNot))
	{
		if (!noErrorIfNot)
		{
			Debug.LogError("MathMy. Vector2_Is_Correct. X is not. No further checks of Y.");
		}
		return false;
	}
	
	if (!Float_Is_Correct(v2.y, noErrorIfNot))
	{
		if (!noErrorIfNot)
		{
			Debug.LogError("MathMy. Vector2_Is_Correct. Y is not. (X see higher)");
		}
		return false;
	}
	
	return true;
}
	
	public static bool              Vector3_Is_Correct (Vector3 v3, bool noErrorIfNot)
{
	if (!Float_Is_Correct(v3.x, noErrorIfNot))
	{
		if (!noErrorIfNot)
		{
			Debug.LogError("MathMy. Vector3_Is_Correct. X is not. No further checks of Y.");
		}
		return false;
	}
	
	if (!Float_Is_Correct(v3.y, noErrorIfNot))
	{
		if (!noErrorIfNot)
		{
			Debug.LogError("MathMy. Vector3_Is_Correct. Y is not. (X see higher). No further checks of Z.");
		}
		return false;
	}
	
	if (!Float_Is_Correct(v3.z, noErrorIfNot))
	{
		if (!noErrorIfNot)
		{
			Debug.LogError("MathMy. Vector3_Is_Correct. Z is not. (X,Y see higher)");
		}
		return false;
	}
	
	return true;
}
	
	public static bool				CorrectIs(float f, bool noErrorIfNot)
{
	return Float_Is_Correct(f, noErrorIfNot);
}
	public static bool				CorrectIs_V2(Vector2 v2, bool noErrorIfNot)
{
	return Vector2_Is_Correct(v2, noErrorIfNot);
}
	public static bool				CorrectIs_V3(Vector3 v3, bool noErrorIfNot)
{
	return Vector3_Is_Correct(v3, noErrorIfNot);
}

    public static double			Double_GetAfterPoint(double d)
{
	if (EquDouble(d, Mathf.Infinity))
	{
		Debug.LogWarning("MathMy. Double_GetAfterPoint. d is Mathf.Infinity. Returning 0.");
		return 0;
	}
	double abs = Math.Abs(d);
	double abf = Math.Floor(abs);
	double ret = abs - abf;
	return ret;
}

    public static float				Float_GetAfterPoint(float f)
{
	if (Equ(f, Mathf.Infinity))
	{
		Debug.LogWarning("MathMy. Float_GetAfterPoint. f is Mathf.Infinity. Returning 0.");
		return 0;
	}
	float abs = Mathf.Abs(f);
	float abf = Mathf.Floor(abs);
	float ret = abs - abf;
	return ret;
}
	//
	// bit manipulations
	//

	/// <summary>
	/// whether only one bit is before "1" in 1000000<p />
	/// works on 32-bit integer in 2^sizeof(int)-1 [0..2^sizeof(int)-1]</summary>
	/// <param name="zero_Returns">0 bits is.. yes, no?</param>
	public static bool				Bit_SingleOn_Is(int x, bool zero_Returns)
{
	if (x == 0)
	{
		return zero_Returns;
	}
	return (x & (x - 1)) == 0;
}

	/// <summary>
	/// whether only one bit is before "1" in 1000000<p />
	/// works on 32-bit integer in 2^sizeof(int)-1 [0..2^sizeof(int)-1]</summary>
	/// <param name="zero_Returns">0 bits is.. yes, no?</param>
	public static bool				Bit_SingleOn_Is(uint x, bool zero_Returns)
{
	if (x == 0)
	{
		return zero_Returns;
	}
	return (x & (x - 1)) == 0;
}

	/// <summary>
	/// convert single bit to index. Return index = 0..31 from x = 2^0...2^31<p />
	/// if many bits - return 0 and error log</summary>
	public static int				Bit_Single_To_Index(uint x, int zero_Returns)
{
	if (!Bit_SingleOn_Is(x, true))
	{
		Debug.LogError("MathMy. x is not a single bit. Return 0. x = " + x + ". [MathMy. " + MethodInfo.GetCurrentMethod().Name + "]");
		return 0;
	}
	
	if (x == 0)
	{
		return zero_Returns;
	}

	int ret = 0;
	uint shifted = x;
	while (shifted > 0)
	{
		shifted >>= 1;
		if (shifted > 0)
		{
			++ret;
		}
	}
	return ret;
}
	
	/// <summary>
	/// convert single bit to index. Return index = 0..31 from x = 2^0...2^31<p />
	/// if many bits - return 0 and error log</summary>
	public static int				Bit_Single_To_Index(int x, int zero_Returns)
{
	return Bit_Single_To_Index((uint)x, zero_Returns);
}

	/// <summary>
	/// calls Bit_Single_To_Index(uint)<p />
	/// convert single bit to index. Return index = 0..31 from x = 2^0...2^31<p />
	/// if many bits - return 0 and error log</summary>
	public static int				Bit_Single_To_Index(LayerMask layMask, int zero_Returns)
{
	int ret = Bit_Single_To_Index((int)layMask, zero_Returns);
	return ret;
}

}

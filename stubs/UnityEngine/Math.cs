//Stand-in for the Unity engine's math types: Vector3, Quaternion (turns about the vertical axis only), Mathf, Random, Rect, Color.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float newX, float newY, float newZ){
			x = newX;
			y = newY;
			z = newZ;
		}
		public static Vector3 zero { get{ return new Vector3(0, 0, 0); } }
		public static Vector3 one { get{ return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get{ return new Vector3(0, 0, 1); } }
		public static Vector3 up { get{ return new Vector3(0, 1, 0); } }

		public float magnitude { get{ return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized {
			get{
				float m = magnitude;
				return m > 0 ? this / m : zero;
			}
		}
		public static float Distance(Vector3 a, Vector3 b){
			return (a - b).magnitude;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a){ return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f){ return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a){ return a * f; }
		public static Vector3 operator /(Vector3 a, float f){ return new Vector3(a.x / f, a.y / f, a.z / f); }
		public override string ToString(){
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
		}
	}

	//Only the turn about the vertical axis is kept
	public struct Quaternion {
		private float yaw;

		public static Quaternion identity { get{ return new Quaternion(); } }
		/// <summary>
		/// Euler keeps only y, wrapped into 0 to 360: Euler(30, 450, 0) holds 90 and drops the 30,
		/// while Unity's Euler keeps all three axes.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z){
			Quaternion q = new Quaternion();
			q.yaw = Mathf.Repeat(y, 360);
			return q;
		}
		public static Quaternion Inverse(Quaternion q){
			return Euler(0, -q.yaw, 0);
		}
		public Vector3 eulerAngles { get{ return new Vector3(0, yaw, 0); } }
		public static Quaternion operator *(Quaternion a, Quaternion b){
			return Euler(0, a.yaw + b.yaw, 0);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v){
			float r = q.yaw * Mathf.Deg2Rad;
			float c = (float)Math.Cos(r);
			float s = (float)Math.Sin(r);
			return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Atan2(float y, float x){
			return (float)Math.Atan2(y, x);
		}
		public static float Repeat(float t, float length){
			return t - (float)Math.Floor(t / length) * length;
		}
		public static float Lerp(float a, float b, float t){
			t = Math.Clamp(t, 0, 1);
			return a + (b - a) * t;
		}
		public static float LerpAngle(float a, float b, float t){
			float delta = Repeat(b - a, 360);
			if(delta > 180){
				delta -= 360;
			}
			return a + delta * Math.Clamp(t, 0, 1);
		}
	}

	public static class Random {
		private static System.Random rng = new System.Random(0);

		public static int seed {
			set{ rng = new System.Random(value); }
		}
		//The maximum is excluded
		public static int Range(int min, int max){
			return max <= min ? min : rng.Next(min, max);
		}
		public static float Range(float min, float max){
			return min + (float)rng.NextDouble() * (max - min);
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float newX, float newY, float newWidth, float newHeight){
			x = newX;
			y = newY;
			width = newWidth;
			height = newHeight;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float newR, float newG, float newB, float newA){
			r = newR;
			g = newG;
			b = newB;
			a = newA;
		}
	}
}

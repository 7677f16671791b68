// Stand-in for the Unity engine, not Unity's code: the maths that the game's scripts call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3(0, 0, 1);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal N.Vector3 V => new N.Vector3(x, y, z);
		internal static Vector3 F(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => F(a.V + b.V);
		public static Vector3 operator -(Vector3 a, Vector3 b) => F(a.V - b.V);
		public static Vector3 operator *(Vector3 a, float d) => F(a.V * d);
		// Égalité approchée, comme dans Unity
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).V.LengthSquared() < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d)
		{
			N.Vector3 v = (b - a).V;
			float l = v.Length();
			return l <= d ? b : F(a.V + v / l * d);
		}
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		N.Quaternion R => new N.Quaternion(x, y, z, w);
		// Un quaternion tout à zéro (botDog, control) sert d'identité
		internal N.Quaternion Q => R == default ? N.Quaternion.Identity : R;
		static Quaternion F(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
		public static Quaternion operator *(Quaternion a, Quaternion b) => F(a.Q * b.Q);
		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.F(N.Vector3.Transform(v.V, q.Q));
		// Égalité approchée : même rotation à un millionième près
		public static bool operator ==(Quaternion a, Quaternion b) => MathF.Abs(N.Quaternion.Dot(a.R, b.R)) > 0.999999f;
		/// <summary>
		/// Through ==, a quaternion and its negation count as equal here, because the dot product
		/// is taken in absolute value. Unity compares the signed dot product, so there q and -q are
		/// unequal.
		/// </summary>
		public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
		const float D = MathF.PI / 180;
		public static Quaternion Euler(Vector3 e) => F(N.Quaternion.CreateFromYawPitchRoll(e.y * D, e.x * D, e.z * D));
		internal static Quaternion Inverse(Quaternion q) => F(N.Quaternion.Inverse(q.Q));
		// Rotation qui tourne +z vers f, y restant en haut
		internal static Quaternion Look(N.Vector3 f) => F(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -f, N.Vector3.UnitY)));
		public static Quaternion RotateTowards(Quaternion a, Quaternion b, float deg)
		{
			float ang = 2 * MathF.Acos(MathF.Min(MathF.Abs(N.Quaternion.Dot(a.Q, b.Q)), 1)) / D;
			return ang <= deg ? b : F(N.Quaternion.Slerp(a.Q, b.Q, deg / ang));
		}
	}

	public static class Random
	{
		static System.Random r = new System.Random();
		public static int seed { set => r = new System.Random(value); }
		public static int Range(int a, int b) => r.Next(a, b);
		// max compris
		public static float Range(float a, float b) => a + (b - a) * (r.Next(16777217) / 16777216f);
		// Tirage uniforme sur les rotations (méthode de Shoemake)
		public static Quaternion rotationUniform
		{
			get
			{
				double u = r.NextDouble(), v = 2 * Math.PI * r.NextDouble(), t = 2 * Math.PI * r.NextDouble();
				double s = Math.Sqrt(1 - u), c = Math.Sqrt(u);
				return new Quaternion((float)(s * Math.Sin(v)), (float)(s * Math.Cos(v)), (float)(c * Math.Sin(t)), (float)(c * Math.Cos(t)));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
	}
}

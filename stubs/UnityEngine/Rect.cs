// Stand-in for UnityEngine.Rect, Ray and Matrix4x4: a screen rectangle, a ray with origin and unit direction, and a 4x4 matrix with identity, Scale, products and points moved by it.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        /// <summary>
        /// xMin and yMin can only be read here, whereas Unity's setters move that edge and keep
        /// xMax and yMax in place.
        /// </summary>
        public float xMin { get { return x; } }
        public float yMin { get { return y; } }
    }

    public struct Ray
    {
        Vector3 rayOrigin, rayDirection;

        public Ray(Vector3 origin, Vector3 direction) { rayOrigin = origin; rayDirection = direction.normalized; }

        public Vector3 origin { get { return rayOrigin; } set { rayOrigin = value; } }
        public Vector3 direction { get { return rayDirection; } set { rayDirection = value.normalized; } }
    }

    public struct Matrix4x4
    {
        // Row r, column c is cells[r * 4 + c]; cells are written only while a new matrix is made, so copies may share them.
        float[] cells;

        float this[int r, int c]
        {
            get { return cells == null ? 0 : cells[r * 4 + c]; }
            set { if (cells == null) cells = new float[16]; cells[r * 4 + c] = value; }
        }

        static Matrix4x4 Diagonal(float a, float b, float c, float d)
        {
            var m = new Matrix4x4();
            m[0, 0] = a; m[1, 1] = b; m[2, 2] = c; m[3, 3] = d;
            return m;
        }

        public static Matrix4x4 identity { get { return Diagonal(1, 1, 1, 1); } }

        public static Matrix4x4 Scale(Vector3 v) { return Diagonal(v.x, v.y, v.z, 1); }

        /// <summary>The matrix whose columns are the given axes and translation.</summary>
        internal static Matrix4x4 Affine(Vector3 x, Vector3 y, Vector3 z, Vector3 t)
        {
            Matrix4x4 m = identity;
            m[0, 0] = x.x; m[1, 0] = x.y; m[2, 0] = x.z;
            m[0, 1] = y.x; m[1, 1] = y.y; m[2, 1] = y.z;
            m[0, 2] = z.x; m[1, 2] = z.y; m[2, 2] = z.z;
            m[0, 3] = t.x; m[1, 3] = t.y; m[2, 3] = t.z;
            return m;
        }

        /// <summary>
        /// Row 3 is never read and there is no division by w, so this behaves like Unity's
        /// MultiplyPoint3x4 rather than its projective MultiplyPoint.
        /// </summary>
        internal Vector3 MultiplyPoint(Vector3 p)
        {
            return new Vector3(this[0, 0] * p.x + this[0, 1] * p.y + this[0, 2] * p.z + this[0, 3],
                this[1, 0] * p.x + this[1, 1] * p.y + this[1, 2] * p.z + this[1, 3],
                this[2, 0] * p.x + this[2, 1] * p.y + this[2, 2] * p.z + this[2, 3]);
        }

        internal static Matrix4x4 Translate(Vector3 v)
        {
            Matrix4x4 m = identity;
            m[0, 3] = v.x; m[1, 3] = v.y; m[2, 3] = v.z;
            return m;
        }

        internal static Matrix4x4 RotateZ(float degrees)
        {
            float rad = degrees * Mathf.Deg2Rad, cos = Mathf.Cos(rad), sin = Mathf.Sin(rad);
            Matrix4x4 m = identity;
            m[0, 0] = cos; m[0, 1] = -sin; m[1, 0] = sin; m[1, 1] = cos;
            return m;
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var m = new Matrix4x4();
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                {
                    float sum = 0;
                    for (int k = 0; k < 4; k++) sum += a[r, k] * b[k, c];
                    m[r, c] = sum;
                }
            return m;
        }
    }
}

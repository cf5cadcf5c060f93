// Stand-in for the Unity engine: Transform, in world space and from its parent. Angles turn in
// Unity's order (z, then x, then y), left-handed with y up and z forward. A child's angles add to
// its parent's, which is exact for turns about y.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        Vector3 localPos, localAngles;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        // Like Unity, a new parent keeps the child where it is in the world.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var worldPosition = position;
                var worldAngles = eulerAngles;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                eulerAngles = worldAngles;
            }
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localEulerAngles { get => Wrap(localAngles); set => localAngles = value; }

        public Vector3 position
        {
            get => parent == null ? localPos : parent.position + Rotate(parent.eulerAngles, localPos);
            set => localPos = parent == null ? value : Unrotate(parent.eulerAngles, value - parent.position);
        }

        public Vector3 eulerAngles
        {
            get => Wrap(parent == null ? localAngles : parent.eulerAngles + localAngles);
            set => localAngles = parent == null ? value : value - parent.eulerAngles;
        }

        public Vector3 forward => Rotate(eulerAngles, new Vector3(0, 0, 1));
        public Vector3 up => Rotate(eulerAngles, new Vector3(0, 1, 0));
        public Vector3 right => Rotate(eulerAngles, new Vector3(1, 0, 0));
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            eulerAngles = new Vector3(-Deg(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Deg(Math.Atan2(d.x, d.z)), 0);
        }

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            var move = new Vector3(x, y, z);
            position += relativeTo == Space.World ? move : Rotate(eulerAngles, move);
        }

        static float Deg(double radians) => (float)(radians * 180 / Math.PI);

        static Vector3 Wrap(Vector3 a) => new Vector3((a.x % 360 + 360) % 360, (a.y % 360 + 360) % 360, (a.z % 360 + 360) % 360);

        static Vector3 Turn(Vector3 v, float degrees, int axis)
        {
            double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            if (axis == 0) return new Vector3(v.x, (float)(v.y * c - v.z * s), (float)(v.y * s + v.z * c));
            if (axis == 1) return new Vector3((float)(v.x * c + v.z * s), v.y, (float)(-v.x * s + v.z * c));
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }

        internal static Vector3 Rotate(Vector3 angles, Vector3 v) => Turn(Turn(Turn(v, angles.z, 2), angles.x, 0), angles.y, 1);

        internal static Vector3 Unrotate(Vector3 angles, Vector3 v) => Turn(Turn(Turn(v, -angles.y, 1), -angles.x, 0), -angles.z, 2);
    }
}

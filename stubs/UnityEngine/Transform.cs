// Stand-in for the Unity engine, not the engine itself: Transform and the plain components the
// scripts use. The scenes are 2D: a parent's scale and rotation do not carry over to its children.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        private Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();

        // Setting it keeps the world position and angles.
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 pos = position;
                Vector3 angles = eulerAngles;
                if (mParent != null)
                    mParent.mChildren.Remove(this);
                mParent = value;
                if (value != null)
                    value.mChildren.Add(this);
                position = pos;
                eulerAngles = angles;
            }
        }

        public Transform root { get { return mParent == null ? this : mParent.root; } }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return mParent == null ? localEulerAngles : mParent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = mParent == null ? value : value - mParent.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = eulerAngles }; }
            set { eulerAngles = value.eulerAngles; }
        }

        // Turns about z so that up points along the vector.
        public Vector3 up
        {
            set
            {
                Vector3 angles = eulerAngles;
                angles.z = Mathf.Atan2(-value.x, value.y) * Mathf.Rad2Deg;
                eulerAngles = angles;
            }
        }

        public Transform FindChild(string name)
        {
            return mChildren.Find(c => c.name == name);
        }

        public void Translate(Vector3 translation)
        {
            localPosition += translation;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        // Positions are not simulated: a force only changes the velocity.
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public class HingeJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public class Collider : Component
    {
    }

    // The host makes one for a collision contact.
    public class Collision
    {
        public GameObject gameObject;
    }

    public class Camera : Behaviour
    {
        public float aspect;
    }

    public class Animator : Behaviour
    {
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

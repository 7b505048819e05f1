// Stand-in for the game engine's 2D physics parts, joints, sound and animation (UnityEngine).
// Bodies are moved by the physics step in Engine; joints, sounds and animators only hold values.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        public float drag;
        public Vector2 velocity;
        internal Vector2 force;

        public void AddForce(Vector2 f) => force += f;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        internal Collision2D(Transform transform) { this.transform = transform; }

        public Transform transform { get; }
    }

    public class SpringJoint2D : Component { }

    public struct JointSuspension2D
    {
        public float dampingRatio, frequency, angle;
    }

    public struct JointMotor2D
    {
        public float motorSpeed, maxMotorTorque;
    }

    public class WheelJoint2D : Component
    {
        public Vector2 anchor;
        public JointSuspension2D suspension;
        public JointMotor2D motor;
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        /// <summary>The last state played or trigger set.</summary>
        public string state { get; private set; }

        public void SetTrigger(string name) => state = name;
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class GUISkin : Object { }
}

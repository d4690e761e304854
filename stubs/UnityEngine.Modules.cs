// Stand-in for the Unity engine's UI, AI and SceneManagement parts.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public Vector3 destination;
        public float speed;
        Vector3 heading => destination - transform.position;
        public Vector3 desiredVelocity => heading == Vector3.Zero ? heading : Vector3.Normalize(heading) * speed;
        /// <summary>
        /// Goes straight at fixed speed; Unity's agent follows a NavMesh path and accelerates.
        /// </summary>
        internal override void Tick() => transform.position = heading.Length() <= speed * Time.deltaTime ? destination : transform.position + desiredVelocity * Time.deltaTime;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenes;
        internal static int? pending;
        public static void LoadScene(int index) => pending = index;
    }
}

// A plain stand-in for the Unity engine, which no registry serves: only the members called here.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class GameObject {
        public string name;
        public Transform transform;
        public bool activeSelf = true;
        private List<Component> components = new();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.Find(c => c is T) is T found ? found : default;

        public void SendMessage(string methodName) {
            foreach (var component in components) {
                // A method that no component has is skipped silently here, unlike Unity, whose
                // default options log an error when there is no receiver.
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    public class Component {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Nothing is unloaded here.
        public static void DontDestroyOnLoad(GameObject target) { }
    }

    public class Transform : Component {
        private List<Transform> children = new();
        public void SetParent(Transform parent) => parent.children.Add(this);
        public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
    }

    public class MonoBehaviour : Component {
        // Runs the routine to its end at once.
        public void StartCoroutine(IEnumerator routine) {
            while (routine.MoveNext()) { }
        }
    }

    public class WaitForSeconds {
        /// <summary>
        /// The seconds are ignored, so a yielded wait pauses nothing here, unlike Unity, which
        /// resumes the coroutine only after that time.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }

    public class CanvasGroup : Component { public float alpha = 1; }

    public static class Time { public static float deltaTime; }

    public static class Random {
        private static System.Random random = new();
        public static float value => (float)random.NextDouble();
        public static int Range(int min, int max) => random.Next(min, max);
    }
}

namespace UnityEngine.UI {
    public class Text : Component { public string text; }

    public class Button : Component { public bool interactable = true; }

    public class InputField : Component {
        public bool isFocused;
        public void ActivateInputField() => isFocused = true;
    }
}

namespace UnityEngine.SceneManagement {
    public record struct Scene(string name);

    public static class SceneManager {
        private static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => active = new Scene(sceneName);
    }
}

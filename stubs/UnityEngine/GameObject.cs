// Stand-in for Unity's GameObject: a scene object holding its components, found by class name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject() : this(true) {}

		// A prefab is kept out of the scene.
		internal GameObject(bool inScene) {
			name = "New Game Object";
			transform = (Transform)AddComponent(typeof(Transform));
			if (inScene) Engine.scene.Add(this);
		}

		public Component AddComponent(string className) {
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
		}

		public Component AddComponent(Type componentType) {
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(string type) {
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public Light light { get { return (Light)GetComponent("Light"); } }

		public Renderer renderer { get { return (Renderer)GetComponent("Renderer"); } }

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.scene.FirstOrDefault(o => o.tag == tag);
		}

		// Takes the object, its components and its children out of the scene.
		internal override void destroy() {
			base.destroy();
			Engine.scene.Remove(this);
			if (transform.parent != null) transform.parent.children.Remove(transform);
			foreach (Component component in components) component.destroy();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.destroy();
		}
	}
}

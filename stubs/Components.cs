// Stand-in for the Unity engine: transform, physics, cameras, rendering, audio and UI components.
// Nothing is drawn and nothing is heard: audio calls print one line each.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Children move and turn with their parent.</summary>
	public class Transform : Component
	{
		Vector3 mLocalPosition;
		Quaternion mLocalRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();

		public Vector3 position
		{
			get => mParent == null ? mLocalPosition : mParent.position + mParent.rotation * mLocalPosition;
			set => mLocalPosition = mParent == null ? value : mParent.rotation.Inverse * (value - mParent.position);
		}

		public Quaternion rotation
		{
			get => mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation;
			set => mLocalRotation = mParent == null ? value : mParent.rotation.Inverse * value;
		}

		public Quaternion localRotation => mLocalRotation;
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => mParent;
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				mParent?.mChildren.Remove(this);
				mParent = value;
				value?.mChildren.Add(this);
				position = pos;
				rotation = rot;
			}
		}

		public void Rotate(Vector3 eulers) => mLocalRotation = mLocalRotation * Quaternion.Euler(eulers);
	}

	public class Rigidbody : Component
	{
		/// <summary>Moves the object every frame.</summary>
		public Vector3 velocity;
	}

	/// <summary>A box of the stand-in size around its object; triggers when two begin to overlap.</summary>
	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Renderer : Behaviour
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object { }

	/// <summary>The speaker: each call prints one line with the clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;

		public void Play() => Console.WriteLine("Audio: Play " + clip?.name);
		public void Pause() => Console.WriteLine("Audio: Pause " + clip?.name);
		public void Stop() => Console.WriteLine("Audio: Stop " + clip?.name);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Audio: PlayClipAtPoint " + clip?.name);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

// Stand-ins for Unity's Camera (real ray and viewport maths), Renderer, Material, Texture, Light and RenderSettings (state only).
using System;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		private const float NearClipPlane = 0.3f;

		private bool mOrthographic;
		private float mOrthographicSize = 5f;
		private float mFieldOfView = 60f;
		private Rect mRect = new Rect(0, 0, 1, 1);

		/// <summary>The first enabled camera on an active object of the scene (Unity asks for the MainCamera tag,
		/// which the stand-in has not).</summary>
		public static Camera main
		{
			get
			{
				return PlayerLoop.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Camera>())
					.FirstOrDefault(c => c.enabled);
			}
		}

		public bool orthographic { get { return mOrthographic; } set { mOrthographic = value; } }

		/// <summary>Half the height of the view in world units.</summary>
		public float orthographicSize { get { return mOrthographicSize; } set { mOrthographicSize = value; } }

		/// <summary>Vertical, in degrees.</summary>
		public float fieldOfView { get { return mFieldOfView; } set { mFieldOfView = value; } }

		/// <summary>The part of the screen it draws to, in viewport units.</summary>
		public Rect rect { get { return mRect; } set { mRect = value; } }

		private float PixelWidth { get { return mRect.width * Screen.width; } }

		private float PixelHeight { get { return mRect.height * Screen.height; } }

		/// <summary>Half the width and height of the view at that distance in front of the camera.</summary>
		private Vector2 HalfView(float distance)
		{
			float halfHeight = mOrthographic ? mOrthographicSize : distance * (float)Math.Tan(mFieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(halfHeight * PixelWidth / PixelHeight, halfHeight);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfView(local.z);
			return new Vector3(local.x / (2f * half.x) + 0.5f, local.y / (2f * half.y) + 0.5f, local.z);
		}

		/// <summary>z is the distance in front of the camera.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector2 half = HalfView(position.z);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * half.x, (position.y - 0.5f) * 2f * half.y, position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3((position.x - mRect.x * Screen.width) / PixelWidth,
				(position.y - mRect.y * Screen.height) / PixelHeight, position.z));
		}

		/// <summary>Used by the host to touch an object where it shows.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(mRect.x * Screen.width + v.x * PixelWidth, mRect.y * Screen.height + v.y * PixelHeight, v.z);
		}

		/// <summary>From the near plane, through that pixel (z ignored).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 viewport = new Vector3((position.x - mRect.x * Screen.width) / PixelWidth,
				(position.y - mRect.y * Screen.height) / PixelHeight, NearClipPlane);
			Vector3 origin = ViewportToWorldPoint(viewport);
			return new Ray(origin, mOrthographic ? transform.forward : origin - transform.position);
		}
	}

	public class Renderer : Component
	{
		private bool mEnabled = true;
		private Material mMaterial;
		[NonSerialized] private bool mOwnsMaterial;

		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }

		/// <summary>As in Unity, the first read gives this renderer its own copy of the shared material;
		/// a material assigned here is used as it is.</summary>
		public Material material
		{
			get
			{
				if (!mOwnsMaterial && mMaterial != null)
				{
					mMaterial = new Material(mMaterial);
					mMaterial.name += " (Instance)";
				}
				mOwnsMaterial = true;
				return mMaterial;
			}
			set
			{
				mMaterial = value;
				mOwnsMaterial = true;
			}
		}
	}

	public class Material : Object
	{
		private Color mColor = Color.white;
		private Texture mMainTexture;

		private Material() { }

		public Material(Material source)
		{
			name = source.name;
			mColor = source.mColor;
			mMainTexture = source.mMainTexture;
		}

		public Color color { get { return mColor; } set { mColor = value; } }

		public Texture mainTexture { get { return mMainTexture; } set { mMainTexture = value; } }
	}

	public class Texture : Object
	{
		protected Texture() { }
	}

	public sealed class Light : Behaviour
	{
		private float mIntensity = 1f;
		private Color mColor = Color.white;

		public float intensity { get { return mIntensity; } set { mIntensity = value; } }

		public Color color { get { return mColor; } set { mColor = value; } }
	}

	public sealed class RenderSettings : Object
	{
		private static Color sAmbientLight = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static Color ambientLight { get { return sAmbientLight; } set { sAmbientLight = value; } }
	}
}

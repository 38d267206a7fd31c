using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The stack of screen layers. Each layer is opened from its prefab Resources/Layers/NAME and put
/// in front of the main camera, nearer than the ones below it. A layer opened to hide the previous
/// ones takes them out of view until it closes; the roots hear of their data pack, their start and
/// their appearing and leaving effects. It also says which layers take the input, shows the loading
/// screen, and gives the screen metrics the 2D interface is laid out with.
/// </summary>
public class LayerManager : MonoBehaviour
{
	public enum Layers
	{
		MainMenu,
		Store01_Menu,
		PreMatch,
		HUD,
		Pause,
		GameOver,
		GameOverStats1,
		ReviewPopUp,
		Settings,
		Credits,
		PopUp,
		DialogScreen,
		InAppStore,
		Store,
		Store03_MaskedPurchases,
		Store04_BottomButtons,
		Loading
	}

	/// <summary>
	/// The screen the interface is laid out for.
	/// </summary>
	public const int DEFAULT_WIDTH = 640;
	public const int DEFAULT_HEIGHT = 960;

	/// <summary>
	/// Pixels of the default screen in one unit of a layer, whose screen is two units high (sliced
	/// sprite dimensions are given in them too).
	/// </summary>
	public const float PIXELS_PER_UNIT = DEFAULT_HEIGHT / 2f;

	/// <summary>
	/// In world units in front of the camera: the lowest layer, the step nearer for each layer
	/// above it, and the loading screen in front of them all.
	/// </summary>
	private const float LOWEST_LAYER_DISTANCE = 2f;
	private const float LAYER_DISTANCE_STEP = 0.05f;
	private const float LOADING_SCREEN_DISTANCE = 1f;

	/// <summary>
	/// How long an animated appearing or leaving effect lasts. Counted in frames, as the effects
	/// also run while the game is paused (Time.timeScale 0).
	/// </summary>
	private const int LAYER_EFFECT_FRAMES = 8;

	public static int ScreenWidth { get { return Screen.width; } }

	public static int ScreenHeight { get { return Screen.height; } }

	/// <summary>
	/// The height of the screen in a layer's units: two, whatever the screen, from -1 at the bottom
	/// to 1 at the top.
	/// </summary>
	public static float NormalizedScreenHeight { get { return DEFAULT_HEIGHT / PIXELS_PER_UNIT; } }

	/// <summary>
	/// The width of the screen in a layer's units, following the screen's shape (4/3 on the
	/// default screen); Anchor keeps objects at its edges.
	/// </summary>
	public static float NormalizedScreenWidth { get { return NormalizedScreenHeight * ScreenWidth / ScreenHeight; } }

	/// <summary>
	/// The orthographic size (half height) with which a camera shows the layers at their scale.
	/// </summary>
	public static float RequiredOrtographicSize { get { return NormalizedScreenHeight / 2f; } }

	private static LayerManager sInstance;

	/// <summary>
	/// Created on first use, on its own object kept across scene loads.
	/// </summary>
	public static LayerManager Instance
	{
		get
		{
			if (sInstance == null)
			{
				GameObject host = new GameObject("LayerManager");
				DontDestroyOnLoad(host);
				sInstance = host.AddComponent<LayerManager>();
			}
			return sInstance;
		}
	}

	/// <summary>
	/// An open layer: its object and root, whether it takes the input while it is the top one that
	/// does, whether it hides the layers below it, and whether it is in view.
	/// </summary>
	private class OpenLayer
	{
		public GameObject LayerObj;
		public IInputReceivable Root;
		public bool TakesInput;
		public bool HidesBelow;
		public bool Shown = true;
	}

	/// <summary>
	/// From the lowest layer to the top one.
	/// </summary>
	private readonly List<OpenLayer> mLayers = new List<OpenLayer>();

	/// <summary>
	/// The tk2d sprite collections whose sprites are drawn in several layers. The stand-in draws
	/// nothing, so they are only kept.
	/// </summary>
	private readonly List<string> mSpriteCollectionMultiLayerGUIDs = new List<string>();

	private GameObject mLoadingScreenObj;

	public bool LoadingScreenShown { get { return mLoadingScreenObj != null; } }

	void Awake()
	{
		// The layers take their touches from it.
		InputManager.Instance.ToString();
	}

	//================================================
	// OPENING AND CLOSING
	//================================================

	/// <summary>
	/// Opens the layer on top of the others.
	/// setAsCurrent: it takes the input (with the layers linked to it, see GetInputLayers); a layer
	/// opened without it leaves the input where it was (a timed dialog over the HUD, or the parts of
	/// a screen that its last part takes the input for).
	/// dataPack: handed to the root's OnDataPackReceived, once the layer is on the stack, so that
	/// the layers the root opens from there go above it.
	/// hidePrevious: a full screen, which takes the layers below out of view until it closes.
	/// useAnimation: its appearing effect (and the leaving effect of the layers it hides) lasts a
	/// few frames more, rather than ending on the next frame, once its Start has run.
	/// </summary>
	public GameObject AddLayerOnTop(Layers layer, bool setAsCurrent = true, object dataPack = null, bool hidePrevious = false, bool useAnimation = true)
	{
		OpenLayer openLayer = new OpenLayer();
		openLayer.LayerObj = Open(layer, LOWEST_LAYER_DISTANCE - LAYER_DISTANCE_STEP * mLayers.Count);
		openLayer.Root = openLayer.LayerObj.GetComponent<IInputReceivable>();
		openLayer.TakesInput = setAsCurrent;
		openLayer.HidesBelow = hidePrevious;
		mLayers.Add(openLayer);

		if (dataPack != null)
		{
			openLayer.Root.OnDataPackReceived(dataPack);
		}

		UpdateShownLayers(useAnimation, true);
		StartCoroutine(PlayAppearingEffect(openLayer, useAnimation, true));

		return openLayer.LayerObj;
	}

	/// <summary>
	/// Closes the top layer; the layers that were hidden only by it come back into view.
	/// useAnimation: the effects last a few frames; the closed layer is out of view and of the
	/// input at once either way, and is destroyed when its leaving effect ends.
	/// wasClosingCurrently: the player is closing the screen he is on, so the layers coming back
	/// play their appearing effect again; false shows them without it.
	/// withLayerEffect: false closes the layer without its own leaving effect.
	/// </summary>
	public void RemoveTopLayer(bool useAnimation = true, bool wasClosingCurrently = true, bool withLayerEffect = true)
	{
		if (mLayers.Count > 0)
		{
			Close(mLayers[mLayers.Count - 1], useAnimation, wasClosingCurrently, withLayerEffect);
		}
	}

	/// <summary>
	/// Closes that layer wherever it is in the stack, as RemoveTopLayer closes the top one.
	/// </summary>
	public void RemoveLayer(GameObject layerObj)
	{
		OpenLayer openLayer = mLayers.Find(l => l.LayerObj == layerObj);
		if (openLayer != null)
		{
			Close(openLayer, true, true, true);
		}
	}

	/// <summary>
	/// Destroys the layers that are out of view under a full screen, before a match starts.
	/// </summary>
	public void DestroyHiddenStackedLayers()
	{
		foreach (OpenLayer openLayer in mLayers.Where(l => !l.Shown).ToList())
		{
			mLayers.Remove(openLayer);
			Destroy(openLayer.LayerObj);
		}
	}

	/// <summary>
	/// The Loading layer, in front of every other one; it takes every touch until it is removed.
	/// </summary>
	public void RequestLoadingScreen()
	{
		if (mLoadingScreenObj == null)
		{
			mLoadingScreenObj = Open(Layers.Loading, LOADING_SCREEN_DISTANCE);
		}
	}

	public void RemoveLoadingScreen()
	{
		Destroy(mLoadingScreenObj);
		mLoadingScreenObj = null;
	}

	public void AddSpriteCollectionMultiLayerGUID(string guid)
	{
		if (!mSpriteCollectionMultiLayerGUIDs.Contains(guid))
		{
			mSpriteCollectionMultiLayerGUIDs.Add(guid);
		}
	}

	//================================================
	// INPUT
	//================================================

	/// <summary>
	/// The roots that take the touches and the escape key, highest input priority first: the top
	/// layer in view opened as current, with the layers it says it is linked to, below
	/// (GetHasLayerBelow) and above (GetHasLayerAbove). None while the loading screen shows.
	/// </summary>
	public List<IInputReceivable> GetInputLayers()
	{
		List<IInputReceivable> roots = new List<IInputReceivable>();
		int current = mLayers.FindLastIndex(l => l.Shown && l.TakesInput);
		if (LoadingScreenShown || current < 0)
		{
			return roots;
		}

		int lowest = current;
		while (lowest > 0 && mLayers[lowest].Root.HasLayerBelow)
		{
			lowest--;
		}
		int highest = current;
		while (highest < mLayers.Count - 1 && mLayers[highest].Root.HasLayerAbove)
		{
			highest++;
		}

		for (int i = lowest; i <= highest; i++)
		{
			roots.Add(mLayers[i].Root);
		}
		return roots.OrderByDescending(root => GetInputPriority(root)).ToList();
	}

	private static int GetInputPriority(IInputReceivable root)
	{
		int inputPriority;
		return root.TryGetInputPriority(out inputPriority) ? inputPriority : 0;
	}

	//================================================
	// SERVICES
	//================================================

	/// <summary>
	/// The camera that shows the layers: the Game scene's HUD camera, or in a scene without one
	/// (the pre-loading) its only camera.
	/// </summary>
	public Camera LayerCamera
	{
		get
		{
			GameObject hudCamera = GameObject.Find("HUDCamera");
			return hudCamera != null ? hudCamera.GetComponent<Camera>() : Camera.main;
		}
	}

	/// <summary>
	/// A copy of the layer's prefab, named as the layer and placed at that distance in front of the
	/// layer camera, facing it. It is scaled so that the screen spans NormalizedScreenWidth by
	/// NormalizedScreenHeight of its own units, as a camera of RequiredOrtographicSize shows them,
	/// whether that camera is orthographic or not.
	/// </summary>
	private GameObject Open(Layers layer, float distance)
	{
		GameObject layerObj = (GameObject)Instantiate(Resources.Load("Layers/" + layer));
		layerObj.name = layer.ToString();

		Camera camera = LayerCamera;
		if (camera != null)
		{
			float halfHeight = camera.orthographic
				? camera.orthographicSize
				: distance * (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
			layerObj.transform.parent = camera.transform;
			layerObj.transform.localPosition = new Vector3(0f, 0f, distance);
			layerObj.transform.localRotation = Quaternion.identity;
			layerObj.transform.localScale = Vector3.one * (halfHeight / RequiredOrtographicSize);
		}
		return layerObj;
	}

	private void Close(OpenLayer openLayer, bool useAnimation, bool revealWithEffect, bool withLayerEffect)
	{
		mLayers.Remove(openLayer);

		if (withLayerEffect)
		{
			StartCoroutine(PlayLeavingEffect(openLayer, useAnimation, true));
		}
		else
		{
			openLayer.LayerObj.SetActive(false);
			Destroy(openLayer.LayerObj);
		}

		UpdateShownLayers(useAnimation, revealWithEffect);
	}

	/// <summary>
	/// Takes out of view the layers under a layer that hides the ones below it, and brings back the
	/// others, from the top down.
	/// </summary>
	private void UpdateShownLayers(bool useAnimation, bool revealWithEffect)
	{
		bool hidden = false;
		for (int i = mLayers.Count - 1; i >= 0; i--)
		{
			OpenLayer openLayer = mLayers[i];
			if (openLayer.Shown == hidden)
			{
				openLayer.Shown = !hidden;
				if (hidden)
				{
					StartCoroutine(PlayLeavingEffect(openLayer, useAnimation, false));
				}
				else
				{
					openLayer.LayerObj.SetActive(true);
					if (revealWithEffect)
					{
						StartCoroutine(PlayAppearingEffect(openLayer, useAnimation, false));
					}
				}
			}
			hidden = hidden || openLayer.HidesBelow;
		}
	}

	/// <summary>
	/// justOpened: the root hears OnDidStart on the next frame, after its Start.
	/// </summary>
	private IEnumerator PlayAppearingEffect(OpenLayer openLayer, bool useAnimation, bool justOpened)
	{
		openLayer.Root.OnLayerEffectStarted(false);

		yield return null;
		if (!mLayers.Contains(openLayer))
		{
			yield break;
		}
		if (justOpened)
		{
			openLayer.Root.DidStart();
		}

		for (int i = 0; useAnimation && i < LAYER_EFFECT_FRAMES; i++)
		{
			yield return null;
		}

		// Not when it was closed or hidden again meanwhile.
		if (mLayers.Contains(openLayer) && openLayer.Shown)
		{
			openLayer.Root.OnLayerEffectFinished(false);
		}
	}

	/// <summary>
	/// The layer is out of view at once; closing: it is destroyed when the effect ends.
	/// </summary>
	private IEnumerator PlayLeavingEffect(OpenLayer openLayer, bool useAnimation, bool closing)
	{
		openLayer.Root.OnLayerEffectStarted(true);
		openLayer.LayerObj.SetActive(false);

		for (int i = 0; useAnimation && i < LAYER_EFFECT_FRAMES; i++)
		{
			yield return null;
		}

		if (openLayer.Root == null)
		{
			yield break;
		}
		if (closing)
		{
			openLayer.Root.OnLayerEffectFinished(true);
			Destroy(openLayer.LayerObj);
		}
		// Not when it came back into view meanwhile.
		else if (!openLayer.Shown)
		{
			openLayer.Root.OnLayerEffectFinished(true);
		}
	}
}

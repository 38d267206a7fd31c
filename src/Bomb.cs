/*
 * Runs one falling bomb. Init shows the aim and capsule for the active power-up, or the on-fire
 * ones. Update slides the capsule from above the camera toward the aim over CurrentFallTime. Act
 * then sphere-casts along that path, damages what it finds, plays the effects and raises
 * OnActionFinished. Awake has to run first because it fills the lookup tables the other methods
 * read, and Act depends on the capsule that Init chose.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class Bomb : MonoBehaviour
{
	/// <summary>
	/// Carries the outcome of one Act: the spawnables whose Hit returned true, split into enemies
	/// and allies, the hit or crater point, and the finger id stored by Init. Spawnables that
	/// refused the hit are left out.
	/// </summary>
	public class OnBombActionFinishedEventArgs : EventArgs
	{
        public OnBombActionFinishedEventArgs (Bomb b, List<Spawnable> enemyHitQtt, List<Spawnable> alliedHitQtt, Vector3 hitPos, int fingerId)
        {
            Bomb = b;
            EnemyHitQuantity = enemyHitQtt;
            AlliedHitQuantity = alliedHitQtt;
            HitPosition = hitPos;
            FingerId = fingerId;
        }
		
		public Bomb Bomb { get; private set; }
		
		public List<Spawnable> EnemyHitQuantity { get; private set; }
        public List<Spawnable> AlliedHitQuantity { get; private set; }
        public Vector3 HitPosition { get; private set; }
        public int FingerId { get; private set; }
	}
	
	public event EventHandler<OnBombActionFinishedEventArgs> OnActionFinished;
	
	private readonly Vector3 CAPSULE_OFFSET = new Vector3(0, 30, -30);
	
	private float mCurrentFallTime;
	/// <summary>
	/// Setting the fall time also sets each aim clip's fps to (frames - 1) / fallTime, so the
	/// animation ends as the capsule lands. For example, a 13-frame clip with a 0.6 s fall runs at
	/// 20 fps.
	/// </summary>
	public float CurrentFallTime
	{
		get 
		{
			return mCurrentFallTime;
		}
		private set 
		{
			mCurrentFallTime = value;
			
			mAimAnimatedSpriteList.ForEach(kvp => kvp.Value.anim.clips.ForEach(clip => clip.fps = (clip.frames.Count()-1)/value ));
			mOnFireAnimatedSprite.anim.clips.ForEach(clip => clip.fps = (clip.frames.Count()-1)/value);
		}
	}
	
	/// <summary>
	/// The start point is fixed at Init, and both the Update lerp and the Act sphere cast begin
	/// here.
	/// </summary>
	private Vector3 mInitialCapsulePos = Vector3.zero;
	
	private float mCurrentDamage;
	public float CurrentDamage
	{
		get { return mCurrentDamage; }
		private set { mCurrentDamage = value; }
	}
	
	private SphereCollider RadiusCollider;
	
	public GameObject RadiusSphere;
	
	public GameObject NormalAim;
	public GameObject BigAim;
	public GameObject FastAim;
	public GameObject MultipleAim;
	public GameObject OnFireAim;
	
	public GameObject NormalCapsule;
	public GameObject BigCapsule;
	public GameObject FastCapsule;
	public GameObject MultipleCapsule;
	public GameObject OnFireCapsule;
	
	private OnFireManager mOnFireManager;
	
	private Dictionary<Enums.PowerUp, GameObject> mAimList = new Dictionary<Enums.PowerUp, GameObject>();
	private Dictionary<Enums.PowerUp, GameObject> mCapsuleList = new Dictionary<Enums.PowerUp, GameObject>();
	private Dictionary<Enums.PowerUp, tk2dAnimatedSprite> mAimAnimatedSpriteList = new Dictionary<Enums.PowerUp, tk2dAnimatedSprite>();
	
	private float mElapsedTime;
	
	private IEnumerable<Func<ValueType, ValueType >> mSpecialAction;
	
	private tk2dAnimatedSprite mOnFireAnimatedSprite;
	
	/// <summary>
	/// World y recorded in Awake, which FixHeight restores.
	/// </summary>
	private float mHeight;
	
	/// <summary>
	/// The radius is stored in the sphere collider. The setter first scales every aim sprite by
	/// new/old radius, so going from 2 to 3 multiplies each sprite's scale by 1.5, and the old
	/// radius must be nonzero.
	/// </summary>
	public float CurrentRadius {
		get 
		{
			return RadiusCollider.radius;
		}
		private set
		{
			float ratio = value/RadiusCollider.radius;
			mAimAnimatedSpriteList.ForEach(kvp => kvp.Value.scale *= ratio);
			mOnFireAnimatedSprite.scale *= ratio;
			
			RadiusCollider.radius = value;
		}
	}
	
	private int mFingerId = -1;
	
	private GameObject mCurrentCapsule;
	
	
	/// <summary>
	/// True only between Init and Act, and it gates capsule movement in Update.
	/// </summary>
	private bool mIsUpdating;

    /// <summary>
    /// Only None, ColossusAim, QuicksilverBomb and MultipleBombs get aim, sprite and capsule
    /// entries, so Init with any other power-up throws KeyNotFoundException. The on-fire aim and
    /// capsule are held separately.
    /// </summary>
    private void Awake()
    {
		mHeight = transform.position.y;
		
		RadiusCollider = RadiusSphere.GetComponent<SphereCollider>();  
  
		mAimList[Enums.PowerUp.None] = NormalAim;
		mAimList[Enums.PowerUp.ColossusAim] = BigAim;
		mAimList[Enums.PowerUp.QuicksilverBomb] = FastAim;
		mAimList[Enums.PowerUp.MultipleBombs] = MultipleAim;
		
		mAimAnimatedSpriteList[Enums.PowerUp.None] = NormalAim.GetComponent<tk2dAnimatedSprite>();
		mAimAnimatedSpriteList[Enums.PowerUp.ColossusAim] = BigAim.GetComponent<tk2dAnimatedSprite>();
		mAimAnimatedSpriteList[Enums.PowerUp.QuicksilverBomb] = FastAim.GetComponent<tk2dAnimatedSprite>();
		mAimAnimatedSpriteList[Enums.PowerUp.MultipleBombs] = MultipleAim.GetComponent<tk2dAnimatedSprite>();
		
		mOnFireAnimatedSprite = OnFireAim.GetComponent<tk2dAnimatedSprite>();
		
		mCapsuleList[Enums.PowerUp.None] = NormalCapsule;
		mCapsuleList[Enums.PowerUp.ColossusAim] = BigCapsule;
		mCapsuleList[Enums.PowerUp.QuicksilverBomb] = FastCapsule;
		mCapsuleList[Enums.PowerUp.MultipleBombs] = MultipleCapsule;
    }

    public void FixHeight()
    {
        transform.position = new Vector3(transform.position.x, mHeight, transform.position.z);
    }

    /// <summary>
    /// The capsule goes back under the bomb and stops moving. Then a sphere of CurrentRadius is
    /// cast from the start point toward the aim, on the spawnable layer only.
    /// </summary>
    public void Act()
    {
        var hitEnemiesList = new List<Spawnable>();
        var hitAlliesList = new List<Spawnable>();
        var hitInvulnerablesList = new List<Spawnable>();

		var hitPos = Vector3.zero;

		var aerialToHit = new Dictionary<Spawnable, RaycastHit>();
		var groundToHit = new Dictionary<Spawnable, RaycastHit>();
		
		mCurrentCapsule.transform.parent = transform;
		
		
		mIsUpdating = false;
		mCurrentCapsule = null;
		
		var direction = (NormalAim.transform.position - mInitialCapsulePos).normalized;
		
		// A hit spawnable without a Spawnable component would break the dictionary writes
		// below; one hit twice keeps its last hit.
		Physics.SphereCastAll(mInitialCapsulePos, CurrentRadius, direction, Mathf.Infinity, 1<<Constantes.SPAWNABLE_LAYER_NUMBER).ForEach(hitInfo => {
			var spawnable = hitInfo.collider.gameObject.GetComponent<Spawnable>(true);
			if(BattlefieldOccupation.GetTraficType(spawnable) == BattlefieldOccupation.eTraficType.Ground)
				groundToHit[spawnable] = hitInfo;
			else
				aerialToHit[spawnable] = hitInfo;
		});
				
		// Aerial targets take priority: if any aerial spawnable was struck, ground ones in the
		// same cast are ignored.
		var toHitDic = aerialToHit.IsEmpty() ? groundToHit : aerialToHit;
				
        // When Hit returns false the target counts as invulnerable. hitPos ends as the point of
        // the last successful hit in enumeration order, and anything that is not an EnemyVehicle
        // or AbstractBoss counts as allied.
        toHitDic.ForEach(hitSpawnable =>
        {
            if (hitSpawnable.Key.Hit(CurrentDamage))
            {
            	hitPos = hitSpawnable.Value.point;
                if (hitSpawnable.Key is EnemyVehicle || hitSpawnable.Key is AbstractBoss)
                {
                    hitEnemiesList.Add(hitSpawnable.Key);
                }
                else
                {
                    hitAlliesList.Add(hitSpawnable.Key);
                }
            }
            else
            {
                hitInvulnerablesList.Add(hitSpawnable.Key);
            }
        });

        // If the only hits were invulnerable and one was a MiniBoss, the boss-invulnerable sound
        // plays. Any real hit gives the hit sound and an explosion at hitPos. A clean miss while
        // not on fire gives smoke at the aim and a crater at the bomb's x and z, and the crater's
        // point becomes hitPos. Any other case plays nothing and reports Vector3.zero.
        if (((hitEnemiesList.Count == 0 && hitAlliesList.Count == 0) && hitInvulnerablesList.Any(spawnable => spawnable is MiniBoss)))
        {
            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BossInvulnerableHit.ToString(), loop: false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);
        }
        else if (hitEnemiesList.Count > 0 || hitAlliesList.Count > 0)
        {
            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.MissileHit.ToString(), loop: false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);
            BombExplosionPool.Instance.Pop(BombExplosionPool.ExplosionTypes.Hit).transform.position = hitPos;
        }
        else if (!mOnFireManager.Active && hitInvulnerablesList.Count == 0)
        {
            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.MissileMiss.ToString(), loop: false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);
            BombExplosionPool.Instance.Pop(BombExplosionPool.ExplosionTypes.Miss).transform.position = NormalAim.transform.position;
            var cratera = CrateraDecalPool.Instance.Pop();
            cratera.transform.position = new Vector3(transform.position.x, cratera.transform.position.y, transform.position.z);
            hitPos = cratera.transform.position;
        }
        
        OnActionFinished(this, new OnBombActionFinishedEventArgs(this, hitEnemiesList, hitAlliesList, hitPos, mFingerId));
    }

    /// <summary>
    /// The fall time and radius setters retime and rescale the aim sprites. Because the rescale is
    /// relative to the collider's current radius, the sprite scale follows the absolute radius
    /// across repeated calls.
    /// </summary>
    public void ConfigBomb(float damage, float fallTime, float radius, IEnumerable<Func<ValueType, ValueType>> action)
    {
		CurrentDamage = damage;
		CurrentFallTime = fallTime;
		CurrentRadius = radius;
		mSpecialAction = action; 
	}

    /// <summary>
    /// Switches the bomb on and detaches the capsule so it moves in world space. The capsule is
    /// placed at CAPSULE_OFFSET (30 up, 30 back) from the main camera and turned toward the aim.
    /// The launch sound plays only when not on fire.
    /// </summary>
    public void Init(Enums.PowerUp activePowerUp, OnFireManager onFireMng, int fingerId) {
        if(!onFireMng.Active)
            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.MissileLaunch.ToString(), loop: false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);
		mFingerId = fingerId;
		gameObject.active = true;
		mOnFireManager = onFireMng;
		if (mOnFireManager.Active) {
			OnFireAim.active = true;
			mOnFireAnimatedSprite.StopAndResetFrame();
			mOnFireAnimatedSprite.Play();
			OnFireCapsule.SetActiveRecursively(true); 
			mCurrentCapsule = OnFireCapsule;
		}
		else {
			mAimList[activePowerUp].active = true;
			mAimAnimatedSpriteList[activePowerUp].StopAndResetFrame();
			mAimAnimatedSpriteList[activePowerUp].Play();
			mCapsuleList[activePowerUp].SetActiveRecursively(true);
			mCurrentCapsule = mCapsuleList[activePowerUp];
		}
		
		mElapsedTime = 0;
		mCurrentCapsule.transform.parent = null;
		mInitialCapsulePos = Camera.main.transform.position + CAPSULE_OFFSET;
		mCurrentCapsule.transform.position = mInitialCapsulePos;
		mCurrentCapsule.transform.LookAt(NormalAim.transform);
		
		mIsUpdating = true;
	}

    /// <summary>
    /// Vector3.Lerp clamps its factor to 0..1, so after CurrentFallTime the capsule rests on the
    /// aim until Act. For example, at 0.3 s of a 0.6 s fall it is halfway.
    /// </summary>
    private void Update()
    {
        if (mIsUpdating)
        {
			var percElapsed = mElapsedTime/CurrentFallTime;
			mCurrentCapsule.transform.position = Vector3.Lerp(mInitialCapsulePos, NormalAim.transform.position, percElapsed);
			mElapsedTime += Time.deltaTime;
		}
    }

	/// <summary>
	/// Puts a capsule still in flight back under the bomb so it does not stay detached in the
	/// scene.
	/// </summary>
	public void OnGameReset() {
		if(mCurrentCapsule != null)
			mCurrentCapsule.transform.parent = transform;
	}
}

/*
 * Boss base class that loads its score, XP, currency and damage from level-design tables when it
 * wakes, and recalculates speed whenever its linear motion reports a speed change. It raises an
 * event when the boss reaches the battlefield entrance landmark and another after each hit,
 * carrying current and maximum life. Subclasses call Explode on defeat to notify missions and play
 * a pooled explosion at the boss position.
 */
using System;
using Assets.RogueException.Scripts.Utils;

public abstract class AbstractBoss : Spawnable, ICurrencyGiver, IDamager, IScorer, IXPGiver {

	public event EventHandler<BossEnteredBattlefieldEventArgs> BossEnteredBattlefield;
	
	public event EventHandler<BossHitEventArgs> BossHit;

    public int Score { get; private set; }

	public int XP { get; private set; }

	public int Currency { get; private set; }

	public float Damage { get; private set; }

	public UnityEngine.Material ImmortalMaterial;

	protected override void Awake() {
		base.Awake();
		// The tables are keyed by the concrete subclass type, so each boss subclass needs its own
		// entry in all four tables.
		Score = LevelDesign.Instance.GetVehiclesScore()[GetType()];
		XP = LevelDesign.Instance.GetVehiclesXP()[GetType()];
		Currency = LevelDesign.Instance.GetSpawnablesCurrency()[GetType()];
		Damage = LevelDesign.Instance.GetVehiclesDamage()[GetType()];
		mLinearMotion.SpeedChanged += HandleLinearMotionSpeedChanged;
	}

	private void HandleLinearMotionSpeedChanged(object sender, EventArgs e) {
		RecalculateSpeed();
	}

	private void OnDestroy() {
		// Undoes the subscription made in Awake, so a destroyed boss no longer receives speed
		// changes.
		mLinearMotion.SpeedChanged -= HandleLinearMotionSpeedChanged;
	}

	protected override void OnImmortalSet(bool value) {
		// Only turning immortality on swaps the material; turning it off leaves the current
		// material unchanged.
		if (value && ImmortalMaterial != null) {
			ChangeMaterial(ImmortalMaterial);
		}
	}
	
	protected override void OnLandmarkReached(string name) {
		base.OnLandmarkReached(name);
		if (name == "BattlefieldBossEntrance" && BossEnteredBattlefield != null) {
			BossEnteredBattlefield.Invoke(this, new BossEnteredBattlefieldEventArgs(this));
		}
	}

	public abstract void PlayRandomSpawnVoice();
	
	public override bool Hit(float damage) {
		bool isStillAlive = base.Hit(damage);
		// Raised after base.Hit applies the damage, so Life is the value after the hit, and the
		// event still fires when the hit kills the boss.
		if (BossHit != null) {
			BossHit.Invoke(this, new BossHitEventArgs(Life, GetMaxLife()));
		}
		return isStillAlive;
	}
	
	protected void Explode() {
		// Reports one defeated boss to the mission system before the explosion effect plays.
		MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DefeatedBoss, 1);
		var explosion = NuclearBombExplosionPool.Instance.Pop();
		explosion.transform.position = (transform.position);
		explosion.GetComponentsInChildren<UnityEngine.Animation>().ForEach((anim) => anim.Play());
		explosion.GetComponentsInChildren<CurveAnimator>().ForEach((anim) => anim.Play());
		explosion.GetComponentsInChildren<tk2dAnimatedSprite>().ForEach((anim) => anim.Play());
	}

	public class BossEnteredBattlefieldEventArgs : EventArgs {
		public BossEnteredBattlefieldEventArgs(AbstractBoss boss) {
			Boss = boss;
		}

		public AbstractBoss Boss { get; private set; }
	}
	
	public class BossHitEventArgs : EventArgs {
		public BossHitEventArgs(float newLifeValue, float totalLifeValue) {
			NewLifeValue = newLifeValue;
			TotalLifeValue = totalLifeValue;
		}

		public float NewLifeValue { get; private set; }
		
		public float TotalLifeValue { get; private set; }
	}
}

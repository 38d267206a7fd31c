/*
 * Runs timed consumable effects from a singleton component that is created when first needed.
 * Awake builds one instance of each ConsumableEffectTypes subclass and keys it by its type. Update
 * counts down the active effects each frame and raises ConsumableEffectEnded when one runs out.
 * OnConsumableUsed switches on the slow effect for a MagneticBomb and raises
 * ConsumableEffectActivated, and ModificateSpeed lets callers apply that effect to a speed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsumableEffectsManager : MonoBehaviour
{
	public const float EFFECTS_DURATION = 10f;
	public const float EFFECTS_SLOW_MULTIPLIER = 0f;
	
	public event EventHandler<ConsumableEffectEventArgs> ConsumableEffectEnded;
	public event EventHandler<ConsumableEffectEventArgs> ConsumableEffectActivated;
	
    private Dictionary<Type, ConsumableEffectTypes> effectTypes;
	private static ConsumableEffectsManager instance;
	public static ConsumableEffectsManager Instance
	{
		get
		{
			// When no instance exists, the getter makes a new GameObject and adds the component,
			// and its Awake then fills the effect table.
			if (instance == null)
			{
				GameObject obj = new GameObject("ConsumableEffectsManager");
				instance = obj.AddComponent<ConsumableEffectsManager>();
			}
			return instance;
		}
		set { instance = value; }
	}
	
	void Awake()
	{
		effectTypes = new Dictionary<Type, ConsumableEffectTypes>();
		Util.GetSubclasses<ConsumableEffectTypes>(true).ForEach(effectType =>
		{
           // Each subclass needs a public parameterless constructor, as SlowEffect has.
           effectTypes[effectType] = (ConsumableEffectTypes)effectType.GetConstructor(Type.EmptyTypes).Invoke(new object[]{ });
		});
    }

    void Update()
    {
		effectTypes.ForEach(kvp => {
			// Update returns true only on the frame the timer runs out, so the ended event is
			// raised once for each activation.
			if(kvp.Value.Update(Time.deltaTime))
				ConsumableEffectEnded(this, new ConsumableEffectEventArgs(kvp.Key));
            
		});
    }
	
	public void OnConsumableUsed(object sender, Type e)
	{
		if (e == typeof(MagneticBomb))
		{
			// Setting Active to true resets the timer to the full duration, so a second bomb
			// restarts it rather than adding time.
			effectTypes[typeof(SlowEffect)].Active = true;
			ConsumableEffectActivated(this, new ConsumableEffectEventArgs(typeof(SlowEffect)));
		}
	}
	
	public void OnGameReset()
	{
		effectTypes.ForEach(kvp => kvp.Value.Active = false);
	}
	
	public bool IsConsumableEffectActive<T>() where T : ConsumableEffectTypes
	{
		return effectTypes[typeof(T)].Active;
	}
	
	//Slow
	public float ModificateSpeed(float value)
	{
		return ((SlowEffect)effectTypes[typeof(SlowEffect)]).ModificateSpeed(value);
	}
	
	public abstract class ConsumableEffectTypes
	{
        protected ConsumableEffectTypes() { }
		
		protected abstract float GetDuration();
        private float RemainingTime;

        public bool Update(float deltaTime)
        {
            if (Active)
            {
                // Active is read again after the decrement, so true is returned on the frame the
                // remaining time stops counting as positive.
                RemainingTime = RemainingTime - deltaTime;
                if (!Active)
                    return true;
            }
            return false;
        }

        public bool Active
        {
            get { return Util.Compare(RemainingTime, 0f, 0.001f) > 0; }
            set
            {
                if (value)
                    RemainingTime = GetDuration();
                else
                    RemainingTime = 0f;
            }
        }
    }

    public class SlowEffect : ConsumableEffectTypes
    {
        public SlowEffect() { }

        protected override float GetDuration() { return ConsumableEffectsManager.EFFECTS_DURATION; }
        public float ModificateSpeed(float value)
        {
			if (Active)
			{
				// A positive speed becomes zero and a negative one doubles, e.g. 3 + (3 * -1 * 1) = 0
				// and -2 + (-2 * -1 * -1) = -4.
				return value + (value * -1f * Mathf.Sign(value));
			}
            return value;
        }
    }
    
	public class ConsumableEffectEventArgs : EventArgs
    {
        public Type EffectType;
        public ConsumableEffectEventArgs(Type type) { EffectType = type; }
    }
}

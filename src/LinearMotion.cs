/*
 * Moves its object in world space along a unit direction at base speed plus increment, but only
 * when CustomUpdate is called, not from Unity's own Update. Every setter for speed or direction
 * raises SpeedChanged.
 */
using System;
using UnityEngine;

public class LinearMotion : MonoBehaviour
{
	float _speedIncrement;
	
	[HideInInspector]
	[SerializeField]
	float _baseSpeed = 3f;
	
	[HideInInspector]
	[SerializeField]
	Vector3 _direction = Vector3.back;
	
	
	public event EventHandler<EventArgs> SpeedChanged;
	
	[ShowInInspector]
	public float BaseSpeed
	{
		get { return _baseSpeed; }
		set
		{
			_baseSpeed = value;
			
			if (SpeedChanged != null)
			{
				SpeedChanged(this, EventArgs.Empty);
			}
		}
	}
	
	[ShowInInspector]
	public Vector3 Direction
	{
		get { return _direction; }
		set
		{
			// Normalized on set, so only the direction of the given vector matters; (0, 0, -5)
			// becomes (0, 0, -1).
			_direction = value.normalized;
			
			if (SpeedChanged != null)
			{
				SpeedChanged(this, EventArgs.Empty);
			}
		}
	}
	
    public bool Paused { get; set; }
	public float SpeedIncrement
	{
		get
		{
			return _speedIncrement;
		}
		set
		{
			_speedIncrement = value;
			
			if (SpeedChanged != null)
			{
				SpeedChanged(this, EventArgs.Empty);
			}
		}
	}
	
	public float TotalSpeed
	{
		get
		{
			// A base of 3 and an increment of 1.5 move the object 4.5 units per second.
			return BaseSpeed + SpeedIncrement;
		}
		private set { }
	}
    
    void Awake()
    {
        Paused = false;
	}
    
    public void CustomUpdate(float deltaTime)
    {
        if (!Paused)
        {
            transform.Translate(TotalSpeed * deltaTime * Direction, Space.World);
        }
    }
}

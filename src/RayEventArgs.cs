/*
 * Carries an optional ray and raycast hit for touch messages; Init lets pooled instances be
 * refilled, and EMPTY holds both as null.
 */
using System;
using UnityEngine;

public class RayEventArgs : EventArgs
{
	public static readonly RayEventArgs EMPTY = new RayEventArgs();
	
	public RayEventArgs (Ray? inputRay, RaycastHit? hitInfo)
	{
		Init(inputRay, hitInfo);
	}
	
	public RayEventArgs() : this(null, null)
	{
		
	}
	
	public Ray? InputRay {
		get;
		protected set;
	}
	
	public RaycastHit? HitInfo {
		get;
		protected set;
	}
	
	public void Init(Ray? inputRay, RaycastHit? hitInfo){
		InputRay = inputRay;
		HitInfo = hitInfo;
	}
}

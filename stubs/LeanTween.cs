// Stand-in for LeanTween, a tweening package that no registry serves: moveLocal moves an object's local
// position over the given time, frame by frame, then calls back.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
	internal Transform tf;
	internal Vector3 from, to;
	internal float time, passed;
	internal Action onComplete;

	public LTDescr setOnComplete( Action onComplete )
	{
		this.onComplete = onComplete;
		return this;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween inst;
	List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr moveLocal( GameObject go, Vector3 to, float time )
	{
		if( !inst ) inst = new GameObject( "~LeanTween" ).AddComponent<LeanTween>();
		LTDescr d = new LTDescr { tf = go.transform, from = go.transform.localPosition, to = to, time = time };
		inst.tweens.Add( d );
		return d;
	}

	void Update()
	{
		foreach( LTDescr d in tweens.ToArray() )
		{
			d.passed += Time.deltaTime;
			float k = Math.Min( 1f, d.passed / d.time );
			d.tf.localPosition = d.from + ( d.to - d.from ) * k;
			if( k < 1f ) continue;
			tweens.Remove( d );
			if( d.onComplete != null ) d.onComplete();
		}
	}
}

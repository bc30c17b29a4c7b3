/*
 * Declares Unity's lifecycle callbacks as empty protected virtual methods, so subclasses override
 * them and may call base.
 */
using static DYLogger;
using UnityEngine;

public class ImplMonoBehaviour : MonoBehaviour
{

	protected virtual void Reset()
	{
	}


	protected virtual void Awake()
	{
	}


	protected virtual void Start()
	{
	}


	protected virtual void OnEnable()
	{
	}


	protected virtual void OnDisable()
	{
	}


	protected virtual void OnDestroy()
	{
	}
}

/*
 * Base for states run by a state machine. Enter adds listeners and Exit removes them. OnDestroy
 * removes them again, so a destroyed active state leaves no listeners behind.
 */
using UnityEngine;

public abstract class State : MonoBehaviour
{
	public virtual void Enter() { AddListeners(); }
	public virtual void Exit() { RemoveListeners(); }

	protected virtual void OnDestroy() { RemoveListeners(); }

	protected virtual void AddListeners() { }
	protected virtual void RemoveListeners() { }

	// Called by Update()
	public virtual void UpdateState() { }

	// Called by FixedUpdate()
	public virtual void UpdateStateFixed() { }
}

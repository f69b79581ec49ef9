using UnityEngine;

// NOTE: All States inheriting from this should be added to the same object this is attached to.
// NOTE: Only one State should be active at any time.

public class StateMachine : MonoBehaviour
{
	[SerializeField] protected State _currentState;
	[SerializeField] protected State _prevState;
	protected bool _inTransition;

	public virtual State CurrentState
	{
		get => _currentState;
		set => Transition(value);
	}

	public virtual State PrevState
	{
		get => _prevState;
		set => _prevState = value;
	}

	/// <summary>
	/// The component is added on first request, so each state type exists once on this object.
	/// </summary>
	public virtual T GetState<T>() where T : State
	{
		T target = GetComponent<T>();

		if (target == null)
		{
			target = gameObject.AddComponent<T>();
		}

		return target;
	}

	public virtual void ChangeState<T>() where T : State
	{
		CurrentState = GetState<T>();
	}

	protected virtual void Transition(State value)
	{
		// A change to the current state does nothing, and requests made during Enter or Exit are
		// dropped.
		if (_currentState == value || _inTransition) return;

		_inTransition = true;

		if (_currentState != null) _currentState.Exit();

		_prevState = _currentState;
		_currentState = value;

		if (_currentState != null) _currentState.Enter();

		_inTransition = false;
	}

}

/*
 * Gathers sibling Condition and Effect components, and when DoAction runs and the conditions pass,
 * enables itself and activates each effect. It disables itself on any Update before activation;
 * while enabled, Update advances every effect by the frame's delta time.
 */
using UnityEngine;

public class Action : MonoBehaviour
{
	public bool useOR;
	public bool negation;
	
	private bool mInited = false;
	private bool mIsActivated;
	
	protected Condition[] conditions;
	protected Effect[] effects;

	void Start()
	{
		mInited = true;
		conditions = GetComponents<Condition>();
		effects = GetComponents<Effect>();
	}
	
	void Update()
	{
		if(!mIsActivated)
			DisableAction ();
		
		foreach (Effect effect in effects)
			effect.UpdateEffect(Time.deltaTime);
	}
	
	public void DoAction()
	{
		// Gathers the components here in case DoAction runs before Unity has called Start.
		if(!mInited)
			Start();
		
		if(!IsDoable())
			return;
		
		mIsActivated = true;
		EnableAction();
		
		foreach (Effect effect in effects)
			effect.ActivateEffect();
	}
	
	public bool IsDoable ()
	{
		bool canBeDone = true;
		
		// With no conditions the action is doable, and negation is not applied in that case.
		if(conditions == null || conditions.Length == 0)
			return true;
		
		if(useOR)
		{
			canBeDone = false;
			
			foreach(Condition condition in conditions)
				canBeDone  |= condition.IsDoable();
		} 
		else
		{
			foreach(Condition condition in conditions)
				canBeDone  &= condition.IsDoable();
		}
		
		if(negation)
			canBeDone = !canBeDone;
		
		return canBeDone;
	}
	
	protected void EnableAction()
	{
		enabled = true;
	}
	
	protected void DisableAction()
	{
		enabled = false;
	}
	
	public static void InvokeAction(Action action)
	{
		if(action)
			action.DoAction();
	}
}

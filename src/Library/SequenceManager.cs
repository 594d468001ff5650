/*
 * Runs a chain of states. Each Update calls the current step's Update and copies its parameter; if
 * the step has set nextSeq, it calls Exit, records the old type in preSeq and calls Init on the
 * next step. Base Init clears nextSeq, so overrides should call it to keep the new step from
 * switching at once.
 */
using UnityEngine;

namespace Library
{
	public abstract class SequenceBase
	{
		public string parameter { get; protected set;}
		
		public SequenceBase nextSeq;
		
		public virtual void Init()
		{
			parameter = string.Empty;
			nextSeq = null;
		}
		
		public virtual void Update()
		{
			
		}
		
		public virtual void Exit()
		{
			
		}
	}
	
	public class SequenceManager
	{
		public string parameter { get; private set;}
		public SequenceBase nowSeq { get; private set;}
		public System.Type preSeq { get; private set;}
		
		public void SetNextSeq(SequenceBase val){
			nowSeq.nextSeq = val;
		}

		public SequenceManager(SequenceBase firstSeq){
			parameter = string.Empty;
			nowSeq = firstSeq;
			nowSeq.Init();
		}
	

		public bool Update()
		{
			nowSeq.Update();
			
			//データ受け渡し
			parameter = nowSeq.parameter;
			
			if(nowSeq.nextSeq != null){
				nowSeq.Exit();
				preSeq = nowSeq.GetType();
				nowSeq = nowSeq.nextSeq;
				nowSeq.Init();
			}
			
			return true;
		}
		
	}
}

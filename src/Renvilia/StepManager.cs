/*
 * Runs one Step at a time, looked up by name. Awake indexes m_stepList, so Init must come after
 * it; Init resets every step and enters m_startStep, and Update forwards OnUpdate to the current
 * step.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renvilia
{
	public class StepManager : BaseInstance<StepManager>
	{
		public override void Init()
		{
			foreach(Step step in m_stepList)
			{
				step.Init();
			}
			if(null != m_startStep)
			{
				SetNextStep(m_startStep.name);
			}
		}

		/// <summary>
		/// Dictionary.Add throws on a repeated name, so step names must be unique.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();

			foreach(Step step in m_stepList)
			{
				m_stepDic.Add(step.name, step);
			}
		}

		private void Update()
		{
			if(null != m_currStep)
			{
				m_currStep.OnUpdate();
			}
		}

		/// <summary>
		/// Unknown names are ignored. Otherwise the current step leaves before the new one enters,
		/// even when both are the same step.
		/// </summary>
		public void SetNextStep(string stepName)
		{
			if(m_stepDic.ContainsKey(stepName))
			{
				if(null != m_currStep)
				{
					m_currStep.OnLeave();
				}

				m_currStep = m_stepDic[stepName];
				m_currStep.OnEnter();
			}
		}

		public Step GetStep(string stepName)
		{
			return m_stepDic[stepName];
		}

		public Step m_startStep;

		protected Step					m_currStep;	
        public List<Step>				m_stepList = new List<Step>();
		protected Dictionary<string, Step>	m_stepDic = new Dictionary<string, Step>();
	}
}

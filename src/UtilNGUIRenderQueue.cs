using UnityEngine;
using System.Linq;

// UIPanel 안에 컴포넌트가 없는 오브젝트에 적용함.

// UIWidget을 기준으로 하는 RendeQueue순서 적용.
// 실행시에만 적용됨.

public class UtilNGUIRenderQueue : MonoBehaviour
{
	// 표준이 될 UIWidget. 없으면 UIPanel에서 값을 가져온다.
	public UIWidget[] _standardWidgets = new UIWidget[0];

	// 조정할 오브젝트, 없으면 this때림
	public GameObject[] _goQueueTargets = new GameObject[0];

	// 이 오브젝트에만 먹여서 쓰자. Should be added to the UI in the order it needs to be rendered on top.
	public int _renderQueue = 0;  // relative render order for this game object from UIPanel

	#region 
	//===================================================== Cached
	protected int _currRenderQueue;

	/// <summary>
	/// 0 means "look the value up". If the lookup still gives 0, the panel has no queue yet, so
	/// nothing changes and Update retries.
	/// </summary>
	protected void SetRenderQueue(int findedRenderQueue = 0)
	{
		if(findedRenderQueue == 0)
			findedRenderQueue = GetRenderQueue();
		
		// Skipping an unchanged value avoids copying every material again.
		if(findedRenderQueue == 0 || _currRenderQueue == findedRenderQueue)
			return;
		_currRenderQueue = findedRenderQueue;
		
		AdjustTargets(_currRenderQueue, (_goQueueTargets.Length > 0) ? _goQueueTargets : new GameObject[]{this.gameObject});
	}

	//-------------------------------------------------------------------------- Main logic

	void OnEnable()
	{
		SetRenderQueue();
	}

	// UI가 생성될때는 아직 Panel의 설정이 없어서 초기값이 0인 Panel에의해 잡힌다.
	// 따라서 어쩔수 없이 Update문에서 값을 여러번 계산해줘야할수도 있다... 지금이 그 경우.
	void Update()
	{
		// 아직 초기에 지어진 Queue라면 다시 체크
		if(_currRenderQueue == 0)
			SetRenderQueue();
	}

	#endregion


	#region Helper Functions

	//--------------------------------------------- Special interface

	public void UpdateRenderQueue(int renderQueue)
	{
		SetRenderQueue(renderQueue);
	}

	protected void AdjustTargets(int q, GameObject[] targets)
	{
		foreach (var work in targets)
		{
			Renderer[] renderers = work.GetComponentsInChildren<Renderer>();
			
			foreach (Renderer ren in renderers)
			{
				// Each renderer gets its own material copy, so changing the queue leaves other
				// users of the shared material untouched. The copy is made once and reused.
				var m = ren.material;
				// E.g. a base of 3000 with _renderQueue 2 gives 3002.
				m.renderQueue = q + this._renderQueue;
			}
		}
	}

	// Panel 자체의 startingRenderQueue + 단위 Draw번호로 넣는다
	protected int GetRenderQueue()
	{
		// standard라 정해진 위젯이 있으면 그걸로 입력
		int finalRenderQueue = 0;
		if(_standardWidgets != null && _standardWidgets.Length > 0)
		{
			foreach (UIWidget w in _standardWidgets)
			{
				// Takes the highest queue among the standard widgets. Widgets not yet in a draw
				// call are skipped.
				if(w.drawCall != null && finalRenderQueue < w.drawCall.finalRenderQueue)
					finalRenderQueue = w.drawCall.finalRenderQueue;
			}
		}
		else
		{
			// 위젯이 없으면, 원래 패널의 기준 numDraw Call만큼 계산한 뒤 RenderQueue를 정한다.
			UIPanel tarUIPanel = NGUITools.FindInParents<UIPanel> (gameObject);
			if(tarUIPanel != null)
			{
				// 해당 panel의 시작 RenderQ값을 가져와서 판단
				finalRenderQueue = tarUIPanel.startingRenderQueue;
				
				// Moves past every draw call at or above the start, e.g. a start of 3000 with draw
				// calls at 3000 and 3001 gives 3002.
				foreach (UIDrawCall drawCall in tarUIPanel.drawCalls)
				{
					// startingRenderQ + 기존 DrawCall갯수로.
					if(drawCall.finalRenderQueue >= finalRenderQueue)
						finalRenderQueue = drawCall.finalRenderQueue + 1;
				}
			}
		}
		
		return finalRenderQueue;
	}

	void OnDestroy()
	{
		_standardWidgets = null;
	}

	#endregion
}

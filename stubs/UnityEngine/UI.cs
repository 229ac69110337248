// Stand-in of Unity 5's UI (no Unity here): values kept, nothing drawn.
using System.Linq;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class Toggle : Selectable
	{
		public bool isOn;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		GameObject vybrany;

		/// <summary>The newest active event system in the scene.</summary>
		public static EventSystem current
		{
			get
			{
				return Simulation.objekty.Where(g => g.activeInHierarchy && !g.zniceno).Select(g => g.GetComponent<EventSystem>())
					.LastOrDefault(e => e != null && e.enabled);
			}
		}
		public GameObject currentSelectedGameObject { get { return vybrany; } }
		public void SetSelectedGameObject(GameObject selected) { vybrany = selected; }
	}
}

/*
 * Keeps a multicast event of observer Update callbacks that subclasses raise through
 * NotifyObservers, passing themselves as sender, while observers are added and removed by object
 * identity.
 */
namespace ObserverPattern
{
	public abstract class Subject
	{
		public event UpdateHandler UpdateEvent;

		public delegate void UpdateHandler(object sender);  

		// Notify all observers of an update to the display.
		protected void NotifyObservers()
		{
			if(UpdateEvent != null)
				UpdateEvent(this);
		}

		public void AddObserver(Observer targetObserver)
		{
			UpdateEvent += targetObserver.Update;
		}

		public void RemoveObserver(Observer targetObserver)
		{
			if(UpdateEvent != null)
			{
				foreach(UpdateHandler del in UpdateEvent.GetInvocationList())
				{
					// Every delegate targeting this observer is removed, so an observer added
					// twice is fully detached.
					if(del.Target == targetObserver)
						UpdateEvent -= del;
				}
			}
		}

		public int GetObserverCount()
		{
			if(UpdateEvent == null) return 0;
			if(UpdateEvent.GetInvocationList() == null) return 0;
			// Counts subscriptions, so an observer added twice counts twice.
			return UpdateEvent.GetInvocationList().Length;
		}
	}
}

/*
 * Throttles a local damage-taken voice event to one send per ten-second cooldown; a background
 * task reopens handling afterward unless StartHandling or StopHandling cancels that cooldown
 * first.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Audio.VoiceEventHandlers {
	public class DamageTakenVoiceHandler : IVoiceHandler
	{	
		const int COOLDOWN_MS_DELAY = 10000;
		CancellationTokenSource cooldownTaskControl = new CancellationTokenSource();
		readonly object objectLock = new object(); 
		bool isHandlingAvailable = true;

		public DamageTakenVoiceHandler() { }

		public void HandleEvent() {
			lock (objectLock) {
				// Checking and clearing the flag under one lock lets only one concurrent caller
				// through per cooldown.
				if(!isHandlingAvailable) return;
				isHandlingAvailable = false;
			}
			Dispatcher.Send(EventId.TankTakeDamageNeedVoice, new EventInfo_SimpleEvent(), Dispatcher.EventTargetType.Local);
			// The token is captured now, so replacing the source in StartHandling leaves this
			// cooldown cancelled.
			var cancellationToken = cooldownTaskControl.Token;
			Task.Factory.StartNew(() => {
				Task.Delay(COOLDOWN_MS_DELAY).Wait();
				lock(objectLock) {
					if(cancellationToken.IsCancellationRequested) return;
					isHandlingAvailable = true;
				}
			}, cancellationToken);
		}

		public void StartHandling() {
			cooldownTaskControl.Cancel();
			cooldownTaskControl = new CancellationTokenSource();
			lock (objectLock) {
				isHandlingAvailable = true;
			}
		}

		public void StopHandling() {
			cooldownTaskControl.Cancel();
			lock (objectLock) {
				isHandlingAvailable = false;
			}
		}
	} 
}

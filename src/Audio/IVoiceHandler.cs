/*
 * Declares what a voice handler offers: handling an event, and starting or stopping handling.
 */
namespace Audio {
	public interface IVoiceHandler
	{
		void HandleEvent();
		void StartHandling();
		void StopHandling();
	}
}

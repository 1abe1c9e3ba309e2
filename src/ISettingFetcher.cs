using Telbetor.Common;

namespace FentaTro
{
	/// <summary>
	/// Odtwarza ustawienia z pamięci urządzenia
	/// </summary>
	public interface ISettingFetcher : IDataFetcher
	{
		/// <summary>
		/// Odczytuje dane z pamięci urządzenia i na ich podstawie odtwarza ustawienia
		/// </summary>
		/// <returns>Drzewo z ustawieniami</returns>
		ITreeNode FetchSettings();
	}
}

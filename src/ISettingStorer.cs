using Telbetor.Common;

namespace FentaTro
{
	/// <summary>
	/// Przechowuje ustawienia - zapisywanie do pliku xml lub w pamięci urządzenia
	/// </summary>
	public interface ISettingStorer : IDataStorer
	{
		/// <summary>
		/// Zapisuje ustawienia do pamięci urządzenia
		/// </summary>
		/// <param name="tree">Drzewo zawierające ustawienia</param>
		/// <returns>Informacja czy udało się zapaisać dane</returns>
		bool StoreSettings(ITreeNode tree);
	}
}

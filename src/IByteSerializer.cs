namespace FentaTro
{
    /// <summary>
    /// Deserializer - deserializuje ustawienia
	/// Urządzenie - narzędzie przetwarzające ciąg bajtów otrzymany z urządzenia na ustawienia w postaci struktury drzewa
    /// </summary>
    internal interface IByteSerializer
    {
		#region IByteSerializer Members

		byte[] Serialize();

		/// <summary>
		/// Rebuilds settings from bytes read from the device; returns whether it succeeded.
		/// </summary>
		bool Deserialize(byte[] data);

		#endregion
    }
}

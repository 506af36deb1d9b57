namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents a delegate that can encrypt and decrypt the saved game state
    /// the way the app developer wants to.
    /// The first parameter is true if encryption, false if decryption.
    /// The second parameter is the data to be encrypted/decrypted.
    /// The method returns the encrypted or decrypted data.
    /// </summary>
    /// <param name="encrypt">If set to <c>true</c>, we are encrypting.
    /// If set to <c>false</c>, we are decrypting.</param>
    /// <param name="data">The data to encrypt/decrypt.</param>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}

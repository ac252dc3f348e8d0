namespace RideShare.Core {
  /// <summary>
  /// Interface to be implemented by native layers to play audio.
  /// </summary>
  public interface ISoundPlayer {
    /// <summary>
    /// Set the audio file to be played.
    /// </summary>
    /// <param name="fileName">File name.</param>
    void SetSound(string fileName);

    /// <summary>
    /// Play the audio file.
    /// </summary>
    /// <param name="loop">Number of loops.</param>
    void Play(int loop = 1);

    /// <summary>
    /// Stop the audio file.
    /// </summary>
    void Stop();
  }
}

/// <summary>
/// Callback shape that takes one video id string and returns nothing.
/// </summary>
public delegate void VideoWatchResultDelegate(string videoId);

/*
 * Callback shape receiving a response string, integer status code and error text.
 */
namespace DeltaDNA {
  public delegate void EngageResponse(string response, int statusCode, string error);
}

/*
 * Pairs a token string with its AuthTokenType; both are set once by the constructor.
 */
using System;

[Serializable]
public class AuthToken
{
	public string token;
	public AuthTokenType tokenType;

	public AuthToken(string token, AuthTokenType tokenType)
	{
		this.token = token;
		this.tokenType = tokenType;
	}
}

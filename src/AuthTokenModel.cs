/*
 * Keeps at most one AuthToken per AuthTokenType, since the dictionary is keyed by type.
 */
using System.Collections.Generic;

public class AuthTokenModel
{
	public Dictionary<AuthTokenType, AuthToken> authTokens;
}

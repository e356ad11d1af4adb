/*
 * Carries a replacement access token and an action to run after it is saved.
 */
using System;
public class AuthTokenExpiredModel
{
    public String token;
    public Action callback;

    public AuthTokenExpiredModel(String token, Action callback)
    {
        this.token = token;
        this.callback = callback;
    }
}

/*
 * Checks the stored auth token by joining the auth channel and reports the outcome through the two
 * callbacks given to validate. The join callbacks only set fields, and a later Update acts on
 * them. A valid token is saved before success runs; an expired one is replaced by the refreshed
 * token from the reply and then treated as valid; any other failure deletes all tokens before the
 * error callback runs.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class PhoenixSocketAuthTokenValidator : MonoBehaviour {

    private System.Action onValidationSuccess;
    private System.Action onValidationError;
    private AuthToken authToken;
    private bool validationSuccess;
    private bool validationError;
    private bool doTokenValidation;
    private string newToken;

    /// <summary>
    /// The checks run in a fixed order, so a refreshed token handled at the end of one frame sets
    /// validationSuccess, which is saved only in the next frame; each flag is cleared after use so
    /// its action happens once.
    /// </summary>
    void Update() {
        //Token is Valid.
        if (validationSuccess)
        {
            PersistantPlayerPref.instance.SaveAuthToken(authToken);
            if (onValidationSuccess != null)
            {
                onValidationSuccess();
            }
            validationSuccess = false;
        }

        //Token is Invalid.
        if (validationError)
        {
            PersistantPlayerPref.instance.DeleteAllTokens();
            if (onValidationError != null)
            {
                onValidationError();
            }
            validationError = false;
        }


        if (doTokenValidation)
        {
            Debug.Log("Doing Token Validation");
            authToken = PersistantPlayerPref.instance.FetchAuthToken();
            new AuthChannelJoinApi().joinAuthChannel(authToken, onAuthChannelJoinSuccess, onAuthChannelJoinError,onAuthChannelJoinTimeout );
            doTokenValidation = false;
        }

        if (!string.IsNullOrEmpty(newToken))
        {
            onRefreshedTokenRecevied(newToken);
            newToken = null;
        }
    }
    public void validate(System.Action onValidationSuccess, System.Action onValidationError)
    {
        this.onValidationSuccess = onValidationSuccess;
        this.onValidationError = onValidationError;
        doTokenValidation = true;
    }

    private void onAuthChannelJoinSuccess(ChannelResponse resp)
    {
        validationSuccess = true;
    }
    private void onAuthChannelJoinError(ChannelResponse resp)
    {
        JObject response = resp.data;
        // When success is true this handler sets no flag, so neither callback runs.
        bool success = (bool)response["success"];
        if (!success)
        {
            string errroType = ChannelResponseErrorUpdates.getErrorType(resp);


            if (errroType == "EXPIRED_TOKEN")
            {
                string newToken = (string)resp.data["response"] ["token"];
                this.newToken = newToken;
            }
            else
            {
                Debug.LogError("Unauthroized Token :" + resp.data.ToString());
                validationError = true;
            }
        }
    }
    private void onRefreshedTokenRecevied(string refreshedToken)
    {
        AuthToken pastToken = PersistantPlayerPref.instance.FetchAuthToken();

        // A missing stored token, or one of any type other than FACEBOOK, yields a GUEST token.
        if (pastToken != null && pastToken.tokenType == AuthTokenType.FACEBOOK)
        {
            this.authToken = new AuthToken(refreshedToken,AuthTokenType.FACEBOOK);
            validationSuccess = true; 
        }
        else
        {
            this.authToken = new AuthToken(refreshedToken, AuthTokenType.GUEST);
            validationSuccess = true;
        }
    }

    private void onAuthChannelJoinTimeout(ChannelResponse resp)
    {
        Debug.Log("AuthChannel Join Timeout:" + resp.data.ToString());
        // Re-arms the same callbacks, so every timeout starts another join on the next Update.
        validate(this.onValidationSuccess, this.onValidationError);
    }
}

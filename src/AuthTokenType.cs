/*
 * Names three auth token kinds, which take the implicit values FACEBOOK 0, GUEST 1 and GOOGLE 2 in
 * declaration order.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public enum AuthTokenType {
    FACEBOOK,
    GUEST,
    GOOGLE
}

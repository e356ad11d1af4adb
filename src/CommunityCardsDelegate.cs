/*
 * Callback signature that passes the community cards as a list of strings.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public delegate void CommunityCardsDelegate(List<string> communityCards);

/*
 * Bit values where HasSymbol is 1, HasMatch is 2 and HasSymbolAndMatch ORs them into 3; with no
 * access modifier the enum is internal.
 */
using UnityEngine;

enum MatchState {
    HasSymbol = 1 << 0,
    HasMatch = 1 << 1,
    HasSymbolAndMatch = HasSymbol | HasMatch
}

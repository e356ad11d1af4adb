/*
 * Contract exposing selected and preSelected flags plus a Transform for box selection.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions {
    public interface IBoxSelectable {
        bool selected { get; set; }
        bool preSelected { get; set; }
        Transform transform { get; }
    }
}

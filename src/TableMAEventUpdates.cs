/*
 * Declares only an empty constructor and holds no behavior.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TableMAEventUpdates{

    public TableMAEventUpdates(){}

}

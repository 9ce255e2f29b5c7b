/*
 * Derives from MenuBaseScreen and adds no members of its own.
 */
using UnityEngine;

public class StoreKitListenerAndroid : MenuBaseScreen
{

}

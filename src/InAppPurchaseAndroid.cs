/*
 * Derives from MenuBaseScreen and adds no members of its own.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchaseAndroid : MenuBaseScreen
{
}

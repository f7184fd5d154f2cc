/*
 * Declares PredictionRemote with three values; DEFAULT is 0 and the default.
 */
using GameSupport;
using UnityEngine;

public enum PredictionRemote
{
    DEFAULT,
    MORE_ADS,
    MORE_IAP
}

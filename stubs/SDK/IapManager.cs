// Stand-in for the maker's SDK IapManager (billing): nothing is ever paid. A purchase answers
// purchaseFinishDelegate with Failed and raises WJUtils.OnIapFail; a restore finds nothing.
// Only a test's own call to AnswerNextWithSuccess makes the next answer a success.
using System;
using UnityEngine;

public static class IapManager
{
    public enum IapResult
    {
        Success,
        RepeatedPurchase,
        UserCancelled,
        Failed,
        NothingToRestore,
    }

    public class SkuInfo
    {
        public string identifier;
        public string numericPrice;
        public string currency;
    }

    public static Action<string, IapResult> purchaseFinishDelegate;
    public static Action<string, IapResult> restoreFinishDelegate;

    private static bool sAnswerNextWithSuccess;

    public static void Init()
    {
        Debug.Log("IapManager.Init");
    }

    /// <summary>
    /// For tests only: the next InAppPurchase answers Success, or the next InAppRestore answers
    /// RepeatedPurchase. Nothing in the game, the Player or a data file calls it.
    /// </summary>
    public static void AnswerNextWithSuccess()
    {
        sAnswerNextWithSuccess = true;
    }

    public static void InAppPurchase(string sku)
    {
        IapResult result = TakeAnswer() ? IapResult.Success : IapResult.Failed;
        Debug.Log("IapManager.InAppPurchase(" + sku + "): " + result);
        if (purchaseFinishDelegate != null)
        {
            purchaseFinishDelegate(sku, result);
        }
        if (result != IapResult.Success)
        {
            WJUtils.RaiseIapFail(result.ToString());
        }
    }

    public static void InAppRestore()
    {
        IapResult result = TakeAnswer() ? IapResult.RepeatedPurchase : IapResult.NothingToRestore;
        Debug.Log("IapManager.InAppRestore: " + result);
        if (restoreFinishDelegate != null)
        {
            restoreFinishDelegate(string.Empty, result);
        }
    }

    /// <summary>No store is reachable: the sku with no price or currency known.</summary>
    public static SkuInfo GetSkuInfo(string sku)
    {
        SkuInfo info = new SkuInfo();
        info.identifier = sku;
        info.numericPrice = "0";
        info.currency = string.Empty;
        return info;
    }

    private static bool TakeAnswer()
    {
        bool success = sAnswerNextWithSuccess;
        sAnswerNextWithSuccess = false;
        return success;
    }
}

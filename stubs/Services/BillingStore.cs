// Stand-in for the in-app billing store behind InAppHandler; not a store: every purchase is
// answered unpaid. Only tests call AnswerPaidForTests to make it answer paid.
using System;

public static class BillingStore
{
    static bool answerPaid;

    public static void Purchase(string productId, Action<bool> onResult)
    {
        onResult(answerPaid);
    }

    // Test-only switch; the game never calls it.
    public static void AnswerPaidForTests(bool paid)
    {
        answerPaid = paid;
    }
}

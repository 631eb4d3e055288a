/*
 * Shows a product text field and a "Call Pay" button in the Facebook example menu; clicking the
 * button starts a canvas payment for the typed product.
 */
using UnityEngine;
using Facebook.Unity;
using Facebook.MiniJSON;

namespace Facebook.Unity.Example
{
    internal class Pay : MenuBase
    {

        private string payProduct  = string.Empty;

        protected override void GetGui()
        {
                LabelAndTextField("Product: ", ref this.payProduct);


                if (Button("Call Pay"))
                {
                    this.CallFBPay();
                }

            GUILayout.Space(10);
        }

        private void CallFBPay()
        {
            // Sends action "purchaseitem" with quantity 1 and the other optional arguments null;
            // the response goes to the inherited HandleResult.
            FB.Canvas.Pay(this.payProduct, "purchaseitem", 1, null, null, null, null, null, this.HandleResult);
        }

    }
}

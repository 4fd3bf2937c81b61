/*
 * Drives the remove-ads cart through scripted store answers. OpenCart starts the menu, sets the
 * answer the store will give, opens the cart, checks the price and submits, and each test then
 * checks the cart text, the free flag and which objects remain.
 */
using UnityEngine;
using Xunit;

/// <summary>The remove-ads purchase.</summary>
public class PurchaseTests
{
    static Cart OpenCart(IABAndroid.Answer answer)
    {
        GlobalOptions.debug = false;
        Menu2.page = 0;
        Host.Start(null);
        // The answer is set before tapping so that the submit below receives it.
        IABAndroid.nextAnswer = answer;
        Assert.True(Host.Tap("ButtonBuy"));
        // The cart needs 0.6 s to open and put the game into BUYING.
        Host.Wait(0.6f);
        Assert.Equal(GameStates.BUYING, GlobalOptions.gameState);
        Cart cart = (Cart)Object.FindObjectOfType(typeof(Cart));
        Assert.Equal("0.99$", cart.price.text);
        Assert.True(Host.Tap("ButtonSubmit"));
        return cart;
    }

    [Fact]
    public void UnpaidAnswerShowsFailedKeepsTheGameFreeAndBlocksLevelsUntilClosed()
    {
        Cart cart = OpenCart(IABAndroid.Answer.Failed);
        Assert.Equal("failed", cart.price.text);
        Assert.Equal(1f, cart.buttonSubmit.GetComponent<tk2dSprite>().color.a);
        Assert.True(GlobalOptions.isFree());
        // Tap finds L0, but the level does not load while the cart is open.
        Assert.True(Host.Tap("L0"));
        Assert.Equal("Menu2", Application.loadedLevelName);

        Assert.True(Host.Tap("ButtonClose"));
        Host.Wait(0.6f);
        Assert.Equal(GameStates.MENU, GlobalOptions.gameState);
        Assert.Null(Object.FindObjectOfType(typeof(Cart)));
        Assert.Null(Object.FindObjectOfType(typeof(GuiBackground)));
        Assert.NotNull(Object.FindObjectOfType(typeof(ButtonBuy)));
        Assert.True(Host.Tap("L0"));
        Assert.Equal("L0", Application.loadedLevelName);
    }

    [Fact]
    public void SuccessRecordsThePurchaseAndRemovesButtonBuyNowAndAtTheNextStart()
    {
        Cart cart = OpenCart(IABAndroid.Answer.Succeeded);
        Assert.Equal("success!", cart.price.text);
        Assert.False(GlobalOptions.isFree());
        Host.Wait(0.6f);
        Assert.Equal(GameStates.MENU, GlobalOptions.gameState);
        Assert.Null(Object.FindObjectOfType(typeof(Cart)));
        Assert.Null(Object.FindObjectOfType(typeof(ButtonBuy)));

        // Reloading Menu2 shows the bought state is kept, because ButtonBuy no longer appears.
        Engine.LoadScene("Menu2");
        Host.Frame();
        Assert.False(Host.Tap("ButtonBuy"));
    }

    [Fact]
    public void CancelledAnswerMakesSubmitActiveAgain()
    {
        Cart cart = OpenCart(IABAndroid.Answer.Cancelled);
        // Full alpha means submit can be tapped again, and the price text is back to 0.99$.
        Assert.Equal(1f, cart.buttonSubmit.GetComponent<tk2dSprite>().color.a);
        Assert.Equal("0.99$", cart.price.text);
        Assert.True(GlobalOptions.isFree());
    }
}

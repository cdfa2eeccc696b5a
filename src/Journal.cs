/*
 * Shows the `JournalPage` children one page at a time, with next and previous arrows. `open`
 * collects the pages, resets `currentPage` to -1 and opens the page stored in the player's journal
 * data. `OpenPage` closes the old page and opens the new one. `OnOpeningPage` then raises the
 * input-blocking foreground while that page is loading and sets the arrows' visibility. `Update`
 * lowers the foreground once loading ends.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Journal : CnCView
{
    public Button exitButton;
    public Button nextButton;
    public Button previousButton;
    public CanvasGroup inputDisableForeground;

    /// <summary>
    /// Rebuilt on each `open` in `GetComponentsInChildren` order; `currentPage` indexes into it.
    /// </summary>
    List<JournalPage> pages;
    /// <summary>
    /// -1 means no page is open; out-of-range values are stored as-is and treated the same way.
    /// </summary>
    int currentPage;

    public bool PageIsValid
    {
        // True only for 0 to `Count`-1; with 3 pages, indices 0, 1 and 2 pass.
        get { return currentPage < pages.Count && currentPage > -1; }
    }

    public bool NextPageIsValid
    {
        get { return currentPage + 1 < pages.Count && currentPage + 1 > -1; }
    }

    public bool PreviousPageIsValid
    {
        // With `currentPage` 0, -1 > -1 fails, so the previous arrow hides on the first page.
        get { return currentPage - 1 < pages.Count && currentPage - 1 > -1; }
    }

    public override void open()
    {
        base.open();

        // Starting at -1 keeps `OpenPage`'s same-page check from skipping a saved page of 0.
        currentPage = -1;
        pages = GetComponentsInChildren<JournalPage>().ToList();

        exitButton.onClick.AddListener( OnExitButton );
        nextButton.onClick.AddListener( OnNextArrow );
        previousButton.onClick.AddListener( OnPreviousArrow );

        // A saved page that is out of range opens no page.
        OpenPage( m_dataController.playerData.journalData.currentPage );
    }

    void Update()
    {
        // Checked every frame: once the open page stops loading while the foreground still blocks
        // input, input is restored.
        if( PageIsValid && inputDisableForeground.blocksRaycasts && !pages[currentPage].IsLoading )
        {
            EnableInput();
        }
    }

    void OpenPage( int page )
    {
        // Reopening the current page does nothing, not even an arrow refresh.
        if( currentPage == page ) { return; }

        if( PageIsValid )
        {
            pages[currentPage].ClosePage();
        }

        currentPage = page;

        if( PageIsValid )
        {
            pages[currentPage].OpenPage();
        }

        OnOpeningPage();
    }

    void OnOpeningPage()
    {
        // An invalid index counts as not loading, so input is re-enabled with no page open.
        if( PageIsValid && pages[currentPage].IsLoading )
        {
            DisableInput();
        }
        else
        {
            EnableInput();
        }

        ConfigureArrowButtons();
    }

    void EnableInput()
    {
        inputDisableForeground.alpha = 0;
        inputDisableForeground.blocksRaycasts = false;
    }

    void DisableInput()
    {
        inputDisableForeground.alpha = 1;
        inputDisableForeground.blocksRaycasts = true;
    }

    void ConfigureArrowButtons()
    {
        TalvenorUtils.setActive( nextButton, NextPageIsValid );

        TalvenorUtils.setActive( previousButton, PreviousPageIsValid );
    }

    void OnNextArrow()
    {
        OpenPage( currentPage + 1 );
    }

    void OnPreviousArrow()
    {
        OpenPage( currentPage - 1 );
    }

    void OnExitButton()
    {
        // Blocking input first keeps the arrows and exit from being tapped again while the view
        // closes.
        DisableInput();
        m_viewController.close( ViewDefinition.JOURNAL );
    }
}

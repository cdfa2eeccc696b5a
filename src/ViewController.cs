/*
 * Gathers every CnCView below this object, hidden ones included, into a table keyed by each view's
 * own definition, initializing and hiding each; open, close and getView then look views up in that
 * table.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the views below it, each found by the definition it names; views stay hidden until opened.
/// </summary>
public class ViewController : MonoBehaviour
{
    private Dictionary<ViewDefinition, CnCView> m_views = new Dictionary<ViewDefinition, CnCView>();

    public void initialize(ApplicationController p_controller)
    {
        foreach (CnCView view in GetComponentsInChildren<CnCView>(true))
        {
            // A later view with the same definition replaces the earlier one in the table, though
            // both are still initialized and hidden.
            m_views[view.definition] = view;
            view.initialize(p_controller);
            TalvenorUtils.setActive(view, false);
        }
    }

    public T open<T>(ViewDefinition p_definition) where T : CnCView
    {
        T view = getView<T>(p_definition);
        TalvenorUtils.setActive(view, true);
        view.open();
        return view;
    }

    public void close(ViewDefinition p_definition)
    {
        m_views[p_definition].close();
    }

    public T getView<T>(ViewDefinition p_definition) where T : CnCView
    {
        m_views.TryGetValue(p_definition, out CnCView view);
        return view as T;
    }
}

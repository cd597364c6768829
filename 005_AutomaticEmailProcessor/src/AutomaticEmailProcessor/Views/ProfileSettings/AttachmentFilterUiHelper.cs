/*
 * Keeps the attachment filter settings and their Avalonia controls in step, in both directions:
 * file size, image width and height, and e-invoice type. The Init methods push stored settings
 * into the controls by choosing combo indices and showing or hiding value fields. The Update
 * methods read the Tag of the selected item back into the settings and set visibility again.
 * Because Init selects by index and Update reads tags, the order of each combo's items must match
 * the index mappings used here.
 */
using System;
using Avalonia.Controls;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Helper partagé pour synchroniser l'UI du filtre pièces jointes avec la logique.
/// </summary>
public static class AttachmentFilterUiHelper {
    public static void InitAttachmentFilter(
        AttachmentFilterSettings filter,
        ComboBox fileSizeOp, NumericUpDown fsVal1, ComboBox fsUnit1,
        TextBlock fsBis, NumericUpDown fsVal2, ComboBox fsUnit2,
        ComboBox imgWidthOp, NumericUpDown iwVal1, TextBlock iwBis,
        NumericUpDown iwVal2, ComboBox imgHeightOp, NumericUpDown ihVal1,
        TextBlock ihBis, NumericUpDown ihVal2,
        ComboBox einvOp, ComboBox einvType) {
        // Width and height reuse InitNumberFilter with their own controls. Only the e-invoice part
        // can be null and stay null.
        InitFileSizeFilter(filter.FilterFileSize, fileSizeOp, fsVal1, fsUnit1, fsBis, fsVal2, fsUnit2);
        InitNumberFilter(filter.FilterImageWidth, imgWidthOp, iwVal1, iwVal2, iwBis);
        InitNumberFilter(filter.FilterImageHeight, imgHeightOp, ihVal1, ihVal2, ihBis);
        InitEInvoiceFilter(filter.FilterEInvoiceType, einvOp, einvType);
    }

    // === Méthodes Taille de fichier ===

    public static void InitFileSizeFilter(
        FileSizeFilter? filter,
        ComboBox opCombo, NumericUpDown val1, ComboBox unit1,
        TextBlock bisLabel, NumericUpDown val2, ComboBox unit2) {
        // A null filter is replaced by a local default so the controls are still reset. The new
        // instance is not stored back into the caller's settings.
        filter ??= new FileSizeFilter();
        // Index 0 is the "no filter" item, and any unmapped operator falls back to it.
        opCombo.SelectedIndex = filter.Operator switch {
            FileSizeFilter.FileSizeOperator.GreaterThan => 1,
            FileSizeFilter.FileSizeOperator.LowerThan => 2,
            FileSizeFilter.FileSizeOperator.Between => 3,
            _ => 0
        };
        var isActive = filter.GetIsActive();
        val1.IsVisible = isActive;
        unit1.IsVisible = isActive;
        // Values are written even when their controls are hidden, so a later operator change shows
        // the stored numbers rather than blanks.
        val1.Value = (decimal)filter.Value1;
        // The unit item is found by a tag equal to the enum name, for example "MB". If no tag
        // matches, the previous selection stays.
        SelectComboByTag(unit1, filter.Unit1.ToString());

        // The "bis" label, the second value and the second unit only make sense as the upper bound
        // of a range.
        var isBetween = filter.Operator == FileSizeFilter.FileSizeOperator.Between;
        bisLabel.IsVisible = isBetween;
        val2.IsVisible = isBetween;
        unit2.IsVisible = isBetween;
        val2.Value = (decimal)filter.Value2;
        SelectComboByTag(unit2, filter.Unit2.ToString());
    }

    public static void UpdateFileSizeOperator(
        FileSizeFilter filter,
        ComboBox opCombo, NumericUpDown val1, ComboBox unit1,
        TextBlock bisLabel, NumericUpDown val2, ComboBox unit2) {
        // A missing selection or tag counts as "None". The tag "LessThan" maps to the LowerThan
        // operator.
        var tag = (opCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "None";
        filter.Operator = tag switch {
            "None" => FileSizeFilter.FileSizeOperator.None,
            "GreaterThan" => FileSizeFilter.FileSizeOperator.GreaterThan,
            "LessThan" => FileSizeFilter.FileSizeOperator.LowerThan,
            "Between" => FileSizeFilter.FileSizeOperator.Between,
            _ => FileSizeFilter.FileSizeOperator.None
        };
        // Only the operator and visibility change here. Values and units are read elsewhere, for
        // example through ParseFileSizeUnit.
        var isActive = tag != "None";
        val1.IsVisible = isActive;
        unit1.IsVisible = isActive;
        var isBetween = tag == "Between";
        bisLabel.IsVisible = isBetween;
        val2.IsVisible = isBetween;
        unit2.IsVisible = isBetween;
    }

    public static FileSizeFilter.FileSizeUnit ParseFileSizeUnit(ComboBox combo) {
        // With no selection or an unknown tag, the unit defaults to KB. For example, tag "B" gives
        // B and tag "GB" gives KB.
        var tag = (combo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "KB";
        return tag switch {
            "B" => FileSizeFilter.FileSizeUnit.B,
            "KB" => FileSizeFilter.FileSizeUnit.KB,
            "MB" => FileSizeFilter.FileSizeUnit.MB,
            _ => FileSizeFilter.FileSizeUnit.KB
        };
    }

    // === Méthodes Dimensions (largeur/hauteur) ===

    public static void InitNumberFilter(
        NumberFilter? filter,
        ComboBox opCombo, NumericUpDown val1, NumericUpDown val2, TextBlock bisLabel) {
        filter ??= new NumberFilter();
        // The order differs from the file-size combo: Exactly sits at index 2 and LowerThan moves
        // to 3.
        opCombo.SelectedIndex = filter.Operator switch {
            NumberFilter.NumberOperator.GreaterThan => 1,
            NumberFilter.NumberOperator.Exactly => 2,
            NumberFilter.NumberOperator.LowerThan => 3,
            NumberFilter.NumberOperator.Between => 4,
            _ => 0
        };
        var isActive = filter.GetIsActive();
        val1.IsVisible = isActive;
        val1.Value = (decimal)filter.Value1;
        var isBetween = filter.Operator == NumberFilter.NumberOperator.Between;
        bisLabel.IsVisible = isBetween;
        val2.IsVisible = isBetween;
        val2.Value = (decimal)filter.Value2;
    }

    public static void UpdateNumberFilterFromUI(NumberFilter filter,
        ComboBox opCombo, NumericUpDown val1, NumericUpDown val2, TextBlock bisLabel) {
        // The tag "EqualTo" maps to Exactly. Unknown tags disable the filter by setting the
        // operator to None.
        var tag = (opCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "None";
        filter.Operator = tag switch {
            "None" => NumberFilter.NumberOperator.None,
            "GreaterThan" => NumberFilter.NumberOperator.GreaterThan,
            "LessThan" => NumberFilter.NumberOperator.LowerThan,
            "EqualTo" => NumberFilter.NumberOperator.Exactly,
            "Between" => NumberFilter.NumberOperator.Between,
            _ => NumberFilter.NumberOperator.None
        };
        var isActive = tag != "None";
        val1.IsVisible = isActive;
        var isBetween = tag == "Between";
        bisLabel.IsVisible = isBetween;
        val2.IsVisible = isBetween;
    }

    // === Méthodes eInvoice ===

    public static void InitEInvoiceFilter(
        FilterEInvoiceSettings? settings,
        ComboBox opCombo, ComboBox typeCombo) {
        // Null settings mean the e-invoice filter is off, so the operator combo shows its first
        // item and the type choice is hidden.
        if (settings == null) {
            opCombo.SelectedIndex = 0;
            typeCombo.IsVisible = false;
            return;
        }
        // Any operator other than the two listed still selects index 1.
        opCombo.SelectedIndex = settings.Operator switch {
            FilterEInvoiceSettings.EInvoiceOperator.Contains => 1,
            FilterEInvoiceSettings.EInvoiceOperator.DoesNotContain => 2,
            _ => 1
        };
        typeCombo.IsVisible = true;
        // Indices 0, 1 and 2 must line up with the tags "EInvoice", "XML" and "Both" that
        // UpdateEInvoiceType reads.
        typeCombo.SelectedIndex = settings.Type switch {
            FilterEInvoiceSettings.EInvoiceType.ZUGFeRD => 0,
            FilterEInvoiceSettings.EInvoiceType.XRechnung => 1,
            FilterEInvoiceSettings.EInvoiceType.Any => 2,
            _ => 2
        };
    }

    /// <summary>
    /// The parameter is passed by ref because choosing "None" discards the settings object and the
    /// first activation creates one. The caller must keep the reference that comes back.
    /// </summary>
    public static void UpdateEInvoiceOperator(ref FilterEInvoiceSettings? settings,
        ComboBox opCombo, ComboBox typeCombo) {
        var tag = (opCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "None";
        if (tag == "None") {
            settings = null;
            typeCombo.IsVisible = false;
            return;
        }
        if (settings == null) {
            // A new object starts with type Any, and the type combo is moved to index 2 so it
            // shows that value.
            settings = new FilterEInvoiceSettings { Type = FilterEInvoiceSettings.EInvoiceType.Any };
            typeCombo.SelectedIndex = 2;
        }
        // "Yes" means Contains. Any other tag that is not "None" means DoesNotContain.
        settings.Operator = tag == "Yes"
            ? FilterEInvoiceSettings.EInvoiceOperator.Contains
            : FilterEInvoiceSettings.EInvoiceOperator.DoesNotContain;
        typeCombo.IsVisible = true;
    }

    // Surcharge pour les appelants qui utilisent FilterEInvoiceType comme propriété
    public static void UpdateEInvoiceOperator(AttachmentFilterSettings filter,
        ComboBox opCombo, ComboBox typeCombo) {
        // A property cannot be passed by ref, so it is copied to a local and written back after
        // the call.
        var einv = filter.FilterEInvoiceType;
        UpdateEInvoiceOperator(ref einv, opCombo, typeCombo);
        filter.FilterEInvoiceType = einv;
    }

    public static void UpdateEInvoiceType(FilterEInvoiceSettings? settings, ComboBox typeCombo) {
        // With the filter off there is nothing to update. The type choice is kept only while
        // settings exist.
        if (settings == null) return;
        var tag = (typeCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "Both";
        settings.Type = tag switch {
            "EInvoice" => FilterEInvoiceSettings.EInvoiceType.ZUGFeRD,
            "XML" => FilterEInvoiceSettings.EInvoiceType.XRechnung,
            "Both" => FilterEInvoiceSettings.EInvoiceType.Any,
            _ => FilterEInvoiceSettings.EInvoiceType.Any
        };
    }

    // === Utilitaire ===

    /// <summary>
    /// Sélectionne l'item d'un ComboBox dont le Tag correspond à la valeur donnée.
    /// </summary>
    public static void SelectComboByTag(ComboBox? combo, string tagValue) {
        // The first item whose tag matches wins. Items that are not ComboBoxItem are skipped.
        if (combo == null) return;
        for (int i = 0; i < combo.ItemCount; i++) {
            if (combo.Items[i] is ComboBoxItem item && item.Tag?.ToString() == tagValue) {
                combo.SelectedIndex = i;
                return;
            }
        }
    }
}

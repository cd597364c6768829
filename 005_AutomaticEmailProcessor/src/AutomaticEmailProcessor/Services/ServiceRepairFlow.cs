using CysaVik;
using Avalonia.Controls;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Views;
using System;
using System.IO;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Ablauf bei vorhandenem Dienst:
/// korrekt registrierter Dienst → Angebot zum Direktstart mit Aktivierung des Autostarts;
/// Dienst registriert, aber nicht im vorgesehenen Zustand → Reparaturangebot per Setup.
/// </summary>
public static class ServiceRepairFlow
{
	/// <summary>Kachel-Aktion „Dienst-Setup" bei vorhandenem Dienst.</summary>
	public static async Task HandleAsync(DialogService dialogService, Window? owner, ProcessorServiceInfo service)
	{
		// Nothing is offered without a dialog service or service info. A null owner is allowed and
		// is resolved later.
		if (dialogService is null || service is null)
		{
			return;
		}

		if (service.ConfigState == ProcessorServiceConfigState.Ok)
		{
			// Dienst ist vorhanden und passt, läuft aber nicht: erst Direktstart anbieten
			await OfferStartAsync(dialogService, owner, service);
			return;
		}

		// Every state other than Ok is treated as repairable by the setup.
		await OfferRepairAsync(dialogService, owner, service);
	}

	/// <summary>Bietet den Start des registrierten Dienstes an und aktiviert dabei den Autostart.</summary>
	public static async Task OfferStartAsync(DialogService dialogService, Window? owner, ProcessorServiceInfo service)
	{
		var title = UIStrings.Status_ExternerProzessor;
		// Compare against Automatic before starting, because the start call turns autostart on.
		// The question and the success message then say whether autostart is newly enabled.
		var autostartFehlt = service.StartMode != ProcessorServiceStartMode.Automatic;
		var frage = autostartFehlt ? UIStrings.OPT_DienstStartenUndAutostartFrage : UIStrings.OPT_DienstStartenFrage;
		if (!await dialogService.ShowConfirmAsync(title, frage, UIStrings.OPT_DienstStartenJa, UIStrings.Abbrechen, owner))
		{
			return;
		}

		// Only the outcome decides the follow-up. A logon failure leads to re-entering the
		// password instead of showing an error.
		var outcome = ProcessorServiceController.StartAndEnableAutostart(service.ServiceName, out _);
		switch (outcome)
		{
			case ProcessorServiceController.ServiceActionResult.OK:
				await dialogService.ShowMessageAsync(title, autostartFehlt ? UIStrings.OPT_DienstGestartetAutostartAktiv : UIStrings.OPT_DienstGestartet, owner);
				break;

			case ProcessorServiceController.ServiceActionResult.FailedLogon:
				await OfferCredentialsUpdateAsync(dialogService, owner, service);
				break;

			case ProcessorServiceController.ServiceActionResult.Failed:
				await dialogService.ShowMessageAsync(title, UIStrings.OPT_DienstStartFehlgeschlagen, owner);
				break;
		}
	}

	/// <summary>Angebot, die Anmeldedaten des Dienstkontos neu einzugeben.</summary>
	public static async Task OfferCredentialsUpdateAsync(DialogService dialogService, Window? owner, ProcessorServiceInfo service)
	{
		var title = UIStrings.Status_ExternerProzessor;
		if (!await dialogService.ShowConfirmAsync(title, UIStrings.OPT_DienstStartFehlgeschlagenAnmeldungFrage, UIStrings.OPT_KennwortNeuEingebenJa, UIStrings.Abbrechen, owner))
		{
			return;
		}

		var window = ServiceSetupWindow.ForCredentialsUpdate(service.ServiceName, service.Account);
		var effectiveOwner = dialogService.GetEffectiveOwner(owner);
		// Without an effective owner, the credentials window is never shown and the flow ends
		// silently.
		if (effectiveOwner is not null)
		{
			await window.ShowDialog<bool?>(effectiveOwner);
		}
	}

	/// <summary>Angebot zur Reparatur des registrierten Dienstes per Setup.</summary>
	public static async Task OfferRepairAsync(DialogService dialogService, Window? owner, ProcessorServiceInfo service)
	{
		var title = UIStrings.Status_ExternerProzessor;
		var frage = string.Format(UIStrings.OPT_DienstFalscheExeFrage, service.ServiceName);
		if (!await dialogService.ShowConfirmAsync(title, frage, UIStrings.OPT_DienstKorrigierenJa, UIStrings.Abbrechen, owner))
		{
			return;
		}

		// The service executable is expected next to the running app. It is checked first so that
		// a missing file gets its own message instead of a generic repair failure.
		var exePath = Path.Combine(AppContext.BaseDirectory, AppData.ServiceRegistryFileName);
		if (!File.Exists(exePath))
		{
			await dialogService.ShowMessageAsync(title, UIStrings.SSW_ProcessorExeFehlt, owner);
			return;
		}

		// Run the repair off the UI thread so the window stays responsive while the service is
		// reconfigured. The detail text from the out parameter is discarded.
		var outcome = await Task.Run(() => ServiceSetupHelper.RepairService(service.ServiceName, exePath, out _));
		switch (outcome)
		{
			case ServiceSetupOutcome.Success:
				await dialogService.ShowMessageAsync(title, string.Format(UIStrings.OPT_DienstRepariert, service.ServiceName), owner);
				break;

			case ServiceSetupOutcome.FailedLogon:
				await OfferCredentialsUpdateAsync(dialogService, owner, service);
				break;

			case ServiceSetupOutcome.Failed:
				// A failed repair reuses the start-failed text.
				await dialogService.ShowMessageAsync(title, UIStrings.OPT_DienstStartFehlgeschlagen, owner);
				break;
		}
	}
}

public partial class DisposableComponent : AppointmentWizardForm.FormAccessor {
    public DisposableComponent() {
        DialogHelper.Initialize();
        this.DetailSyncEnabled();
    }
    protected override void Dispose(bool on) {
        // Components are released only on explicit disposal and only when the container was
        // created.
        if (on && components != null) {
            components.Dispose();
        }
        // Base cleanup runs last, with the same flag.
        base.Dispose(on);
    }
}

namespace Jaltevio.Measurements
{
    /// <summary>
    ///  Представляет метод, который выполняется в ответ на событие измерения.
    /// </summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Состояние события измерения, которое представляется экземпляром класса MeasureEventArgs.</param>
    public delegate void MeasureEventHandler(object sender, MeasureEventArgs e);
}

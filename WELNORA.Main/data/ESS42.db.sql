-- ESS42Form parameter database ESS42.db (its DefaultFile), made at build time.
-- RegisterParamTable: one row per parameter field. ParamName must stay the first column, and the
-- rows of one group stay together. Address is hex text; Option is "code-label|...".
CREATE TABLE RegisterParamTable (ParamName TEXT, GroupName TEXT, ParamType TEXT, Address TEXT,
    StartBit TEXT, BitLength TEXT, CurValue TEXT, SetValue TEXT, Defaults TEXT, Range TEXT,
    Unit TEXT, Rate TEXT, Option TEXT, TypeRW TEXT, Visible TEXT, Diff TEXT, PA_XX TEXT,
    RegName TEXT, CANIndex TEXT, Subindex TEXT, FormName TEXT, Description TEXT, uniqueId TEXT,
    SerialNo TEXT);
INSERT INTO RegisterParamTable VALUES
    ('每转脉冲数', '控制参数', '基础参数', '0x0001', '0', '16', '', '', '4000', '200-51200', 'P/r', '1', '', 'ReadWrite', 'TRUE', '', 'PA-01', 'PA_01', '', '', 'ESS42Form', '', '1', '1'),
    ('脉冲模式', '控制参数', '基础参数', '0x0002', '0', '1', '', '', '0', '0-1', '', '1', '0-脉冲+方向|1-双脉冲', 'ReadWrite', 'TRUE', '', 'PA-02', 'PA_02', '', '', 'ESS42Form', '', '2', '2'),
    ('脉冲有效沿', '控制参数', '基础参数', '0x0002', '1', '1', '', '', '0', '0-1', '', '1', '0-上升沿|1-下降沿', 'ReadWrite', 'TRUE', '', 'PA-02', 'PA_02', '', '', 'ESS42Form', '', '3', '3'),
    ('电机方向', '控制参数', '基础参数', '0x0002', '2', '1', '', '', '0', '0-1', '', '1', '0-正向|1-反向', 'ReadWrite', 'TRUE', '', 'PA-02', 'PA_02', '', '', 'ESS42Form', '', '4', '4'),
    ('指令滤波时间', '控制参数', '基础参数', '0x0003', '0', '16', '', '', '0', '0-512', 'ms', '1', '', 'ReadWrite', 'TRUE', '', 'PA-03', 'PA_03', '', '', 'ESS42Form', '', '5', '5'),
    ('原点偏移量', '控制参数', '基础参数', '0x0010', '0', '32', '', '', '100000', '0-1000000', 'P', '1', '', 'ReadWrite', 'TRUE', '', 'PA-10', 'PA_10', '', '', 'ESS42Form', '', '18', '18'),
    ('固件版本号', '控制参数', '基础参数', '0x0051', '0', '16', '', '', '100', '0-65535', '', '1', '', 'Read', 'TRUE', '', '', 'VersionNo', '', '', 'ESS42Form', '', '19', '19'),
    ('开环电流', '电流参数', '基础参数', '0x0004', '0', '16', '', '', '30', '0-60', '0.1A', '1', '', 'ReadWrite', 'TRUE', '', 'PA-04', 'PA_04', '', '', 'ESS42Form', '', '6', '6'),
    ('闭环电流', '电流参数', '基础参数', '0x0005', '0', '16', '', '', '40', '0-60', '0.1A', '1', '', 'ReadWrite', 'TRUE', '', 'PA-05', 'PA_05', '', '', 'ESS42Form', '', '7', '7'),
    ('锁机电流百分比', '电流参数', '基础参数', '0x0006', '0', '16', '', '', '50', '0-100', '%', '1', '', 'ReadWrite', 'TRUE', '', 'PA-06', 'PA_06', '', '', 'ESS42Form', '', '8', '8'),
    ('位置超差阈值', '报警参数', '基础参数', '0x0007', '0', '16', '', '', '4000', '0-65535', 'P', '1', '', 'ReadWrite', 'TRUE', '', 'PA-07', 'PA_07', '', '', 'ESS42Form', '', '9', '9'),
    ('报警输出极性', '报警参数', '基础参数', '0x0008', '0', '1', '', '', '0', '0-1', '', '1', '0-常闭|1-常开', 'ReadWrite', 'TRUE', '', 'PA-08', 'PA_08', '', '', 'ESS42Form', '', '10', '10'),
    ('到位输出极性', '报警参数', '基础参数', '0x0008', '1', '1', '', '', '0', '0-1', '', '1', '0-常闭|1-常开', 'ReadWrite', 'TRUE', '', 'PA-08', 'PA_08', '', '', 'ESS42Form', '', '11', '11'),
    ('位置环比例增益', '位置环', '整定参数', '0x0020', '0', '16', '', '', '1000', '0-3000', '', '1', '', 'ReadWrite', 'TRUE', '', 'PA-20', 'PA_20', '', '', 'ESS42Form', '', '12', '12'),
    ('位置环积分增益', '位置环', '整定参数', '0x0021', '0', '16', '', '', '100', '0-3000', '', '1', '', 'ReadWrite', 'TRUE', '', 'PA-21', 'PA_21', '', '', 'ESS42Form', '', '13', '13'),
    ('速度环比例增益', '速度环', '整定参数', '0x0022', '0', '16', '', '', '1500', '0-3000', '', '1', '', 'ReadWrite', 'TRUE', '', 'PA-22', 'PA_22', '', '', 'ESS42Form', '', '14', '14'),
    ('速度环积分增益', '速度环', '整定参数', '0x0023', '0', '16', '', '', '200', '0-3000', '', '1', '', 'ReadWrite', 'TRUE', '', 'PA-23', 'PA_23', '', '', 'ESS42Form', '', '15', '15'),
    ('电流环比例增益', '电流环', '整定参数', '0x0024', '0', '16', '', '', '800', '0-3000', '', '1', '', 'ReadWrite', 'TRUE', '', 'PA-24', 'PA_24', '', '', 'ESS42Form', '', '16', '16'),
    ('电流环积分增益', '电流环', '整定参数', '0x0025', '0', '16', '', '', '100', '0-3000', '', '1', '', 'ReadWrite', 'TRUE', '', 'PA-25', 'PA_25', '', '', 'ESS42Form', '', '17', '17'),
    ('电流环前馈系数', '电流环', '整定参数', '0x0026', '0', '16', '', '', '50', '0-100', '%', '1', '', 'ReadWrite', 'FALSE', '', 'PA-26', 'PA_26', '', '', 'ESS42Form', '', '20', '20');

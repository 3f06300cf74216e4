-- BLD1Form parameter database BLD1.db (its DefaultFile), made at build time.
-- RegisterParamTable: one row per parameter field, as in ESS42.db.sql.
CREATE TABLE RegisterParamTable (ParamName TEXT, GroupName TEXT, ParamType TEXT, Address TEXT,
    StartBit TEXT, BitLength TEXT, CurValue TEXT, SetValue TEXT, Defaults TEXT, Range TEXT,
    Unit TEXT, Rate TEXT, Option TEXT, TypeRW TEXT, Visible TEXT, Diff TEXT, PA_XX TEXT,
    RegName TEXT, CANIndex TEXT, Subindex TEXT, FormName TEXT, Description TEXT, uniqueId TEXT,
    SerialNo TEXT);
INSERT INTO RegisterParamTable VALUES
    ('电机极对数', '电机参数', '基础参数', '0x0001', '0', '16', '', '', '4', '1-32', '', '1', '', 'ReadWrite', 'TRUE', '', 'PA-01', 'PA_01', '', '', 'BLD1Form', '', '1', '1'),
    ('额定转速', '电机参数', '基础参数', '0x0002', '0', '16', '', '', '3000', '100-10000', 'rpm', '1', '', 'ReadWrite', 'TRUE', '', 'PA-02', 'PA_02', '', '', 'BLD1Form', '', '2', '2'),
    ('最大电流', '电机参数', '基础参数', '0x0003', '0', '16', '', '', '50', '0-200', '0.1A', '1', '', 'ReadWrite', 'TRUE', '', 'PA-03', 'PA_03', '', '', 'BLD1Form', '', '3', '3'),
    ('控制方式', '控制参数', '基础参数', '0x0004', '0', '2', '', '', '0', '0-2', '', '1', '0-内部速度|1-模拟量|2-PWM', 'ReadWrite', 'TRUE', '', 'PA-04', 'PA_04', '', '', 'BLD1Form', '', '4', '4'),
    ('电机方向', '控制参数', '基础参数', '0x0004', '2', '1', '', '', '0', '0-1', '', '1', '0-正向|1-反向', 'ReadWrite', 'TRUE', '', 'PA-04', 'PA_04', '', '', 'BLD1Form', '', '5', '5'),
    ('加速时间', '控制参数', '基础参数', '0x0005', '0', '16', '', '', '200', '0-10000', 'ms', '1', '', 'ReadWrite', 'TRUE', '', 'PA-05', 'PA_05', '', '', 'BLD1Form', '', '6', '6'),
    ('减速时间', '控制参数', '基础参数', '0x0006', '0', '16', '', '', '200', '0-10000', 'ms', '1', '', 'ReadWrite', 'TRUE', '', 'PA-06', 'PA_06', '', '', 'BLD1Form', '', '7', '7'),
    ('速度环比例增益', '速度环', '基础参数', '0x0007', '0', '16', '', '', '1500', '0-3000', '', '1', '', 'ReadWrite', 'TRUE', '', 'PA-07', 'PA_07', '', '', 'BLD1Form', '', '8', '8'),
    ('速度环积分增益', '速度环', '基础参数', '0x0008', '0', '16', '', '', '200', '0-3000', '', '1', '', 'ReadWrite', 'TRUE', '', 'PA-08', 'PA_08', '', '', 'BLD1Form', '', '9', '9'),
    ('运行启停', '运动控制', '运动参数', '0x0040', '0', '1', '', '', '0', '0-1', '', '1', '0-停止|1-运行', 'ReadWrite', 'TRUE', '', 'PA-40', 'PA_40', '', '', 'BLD1Form', '', '10', '10'),
    ('运行方向', '运动控制', '运动参数', '0x0040', '1', '1', '', '', '0', '0-1', '', '1', '0-正转|1-反转', 'ReadWrite', 'TRUE', '', 'PA-40', 'PA_40', '', '', 'BLD1Form', '', '11', '11'),
    ('目标转速', '运动控制', '运动参数', '0x0041', '0', '16', '', '', '1000', '0-10000', 'rpm', '1', '', 'ReadWrite', 'TRUE', '', 'PA-41', 'PA_41', '', '', 'BLD1Form', '', '12', '12');
